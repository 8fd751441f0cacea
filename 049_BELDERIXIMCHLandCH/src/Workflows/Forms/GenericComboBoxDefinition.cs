using System;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary>
    /// Definition for a choice among items; its UI is TitleComboBoxDesktop.
    /// </summary>
    public class GenericComboBoxDefinition : GenericTextInputDefinition
    {
        public GenericComboBoxDefinition(String title, ComboBoxData.DataItem[] items)
            : base(title)
        {
            this.items = items;
        }

        public override Type TypeUIControl
        {
            get { return typeof(TitleComboBoxDesktop); }
        }

        public ComboBoxData.DataItem[] Items
        {
            get { return items; }
        }

        /// <summary>
        /// Whether the control lists the items sorted by their text.
        /// </summary>
        public bool IsSorted { get; set; }

        public ComboBoxData.DataItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    OnDataChanged();
                }
            }
        }

        /// <summary>
        /// The text of the selected item.
        /// </summary>
        public override String Value
        {
            get { return selectedItem == null ? null : selectedItem.Text; }
        }

        /// <summary>
        /// Selects the item of that text (as kept in the settings) without raising DataChanged.
        /// </summary>
        protected internal override String ValueInitialize
        {
            get
            {
                return Value;
            }
            set
            {
                selectedItem = Array.Find(items, item => item.Text == value);
            }
        }

        private readonly ComboBoxData.DataItem[] items;
        private ComboBoxData.DataItem selectedItem;
    }
}
