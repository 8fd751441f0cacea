/*
 * Shows a titled drop-down list of a GenericComboBoxDefinition's items and keeps the list's
 * selection and the definition's SelectedItem in step both ways. InitializeUI fills the list once,
 * sorted when IsSorted is set, then subscribes to selection changes. A user's pick goes to the
 * definition, and UpdateUI copies the definition's item back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Collections.Generic.Comparers;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary>
    /// Combo box with a title whose selection is kept in step with a GenericComboBoxDefinition.
    /// </summary>
    public class TitleComboBoxDesktop : TitleTextControlDesktop
    {
        public TitleComboBoxDesktop(GenericTextInputDefinition definition)
            : base(definition)
        {
            comboBox = new ComboBox { Name = "comboBox", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Bottom };
            Controls.Add(comboBox);
        }

        protected override void InitializeUI()
        {
            base.InitializeUI();

            GenericComboBoxDefinition definition = DefinitionTyped<GenericComboBoxDefinition>();
            ComboBoxData.DataItem[] items = definition.Items;
            if (definition.IsSorted)
            {
                // Only the displayed order changes; OrderBy builds a new array, so the
                // definition's Items keep their given order.
                items = items.OrderBy(item => item.Text, StringNumericComparer.CurrentCulture).ToArray();
            }
            comboBox.Items.AddRange(items);
            comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Through the as cast, a cleared selection or an item of another type sets the
            // definition's SelectedItem to null.
            DefinitionTyped<GenericComboBoxDefinition>().SelectedItem = comboBox.SelectedItem as ComboBoxData.DataItem;
        }

        protected override void UpdateUI()
        {
            ComboBoxData.DataItem selected = DefinitionTyped<GenericComboBoxDefinition>().SelectedItem;
            // A change here raises SelectedIndexChanged again, but its write-back is the same
            // item, which the definition's setter ignores.
            if (comboBox.SelectedItem != selected)
                comboBox.SelectedItem = selected;
        }

        private readonly ComboBox comboBox;
    }
}
