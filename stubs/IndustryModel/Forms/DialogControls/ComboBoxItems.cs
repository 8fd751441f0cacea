// Stand-in for the Industry Model's items of a form's ComboBox, with the chosen one.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms.DialogControls
{
    public class ComboBoxItems
    {
        private readonly List<object> items = new List<object>();
        private readonly ComboBox comboBox;
        private int selectedIndex = -1;

        internal ComboBoxItems(ComboBox comboBox)
        {
            this.comboBox = comboBox;
        }

        public object this[int index] => items[index];

        public int Count => items.Count;

        public void Add(object item) => items.Add(item);

        internal int IndexOf(string text) => items.FindIndex(item => Convert.ToString(item) == text) is var index && index >= 0
            ? index : throw new ArgumentException($"The list {comboBox.Name} has no item {text}.");

        /// <summary>The chosen item's position (-1: none); setting it raises the list's SelectionChanged.</summary>
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (value < -1 || value >= items.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                selectedIndex = value;
                comboBox.OnSelectionChanged();
            }
        }
    }
}
