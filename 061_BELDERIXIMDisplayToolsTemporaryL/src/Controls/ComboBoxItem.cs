using System;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Controls
{
    /// <summary>
    /// A generic class representing an item in a combo box.
    /// </summary>
    /// <typeparam name="T">The generic object holding the information.</typeparam>
    public sealed class ComboBoxItem<T>
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public String Text { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public T Value { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // The combo box shows this text. A null Text shows as an empty entry.
            return this.Text;
        }
    }
}
