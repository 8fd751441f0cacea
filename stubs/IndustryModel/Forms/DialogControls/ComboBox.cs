// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogControls.ComboBox: a drop-down list on a feature
// class form; choosing an item raises SelectionChanged.
using System;
using Autodesk.Map.IM.Forms.Events;

namespace Autodesk.Map.IM.Forms.DialogControls
{
    public class ComboBox : Control
    {
        public ComboBox(string name)
            : base(name)
        {
            Items = new ComboBoxItems(this);
        }

        public ComboBoxItems Items { get; }

        /// <summary>The chosen item's text, or null.</summary>
        public string SelectedValue => Items.SelectedIndex < 0 ? null : Convert.ToString(Items[Items.SelectedIndex]);

        public event EventHandler<ComboBoxEventArgs> SelectionChanged;

        /// <summary>Chooses the item of that text, as the user does.</summary>
        public void Select(string text) => Items.SelectedIndex = Items.IndexOf(text);

        internal void OnSelectionChanged() => SelectionChanged?.Invoke(this, new ComboBoxEventArgs());
    }
}
