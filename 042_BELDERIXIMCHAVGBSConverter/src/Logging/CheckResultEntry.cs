using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Logging
{
    /// <summary>
    /// Class CheckResultEntry
    /// </summary>
    public class CheckResultEntry
    {
        /// <summary>
        /// Gets the check level.
        /// </summary>
        /// <value>The check level.</value>
        public CheckLevel CheckLevel { get; private set; }
        /// <summary>
        /// Gets the check message.
        /// </summary>
        /// <value>The check message.</value>
        public string CheckMessage { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckResultEntry"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="message">The message.</param>
        public CheckResultEntry(CheckLevel level, string message)
        {
            // Level and message are fixed at construction. Both setters are private.
            this.CheckLevel = level;
            this.CheckMessage = message;
        }
    }
}
