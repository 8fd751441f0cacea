// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.WorkflowUserControlFactory: makes
// the user control of a workflow's data (a combo box, check boxes, or the selection's caption);
// the control's Tag is the data, which the control keeps up to date.
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public static class WorkflowUserControlFactory
    {
        public static Control Create(WorkflowData data)
        {
            if (data is FeatureSelectionData featureSelectionData)
            {
                return new FeatureSelectionControlDesktop(featureSelectionData);
            }
            var panel = new FlowLayoutPanel { Name = data.Key, Tag = data, AutoSize = true, FlowDirection = FlowDirection.TopDown };
            panel.Controls.Add(new Label { Text = data.Title, AutoSize = true });
            switch (data)
            {
                case ComboBoxData comboBoxData:
                    var comboBox = new ComboBox { Name = data.Key + "ComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
                    comboBox.Items.AddRange(comboBoxData.AvailableItems);
                    comboBox.SelectedIndexChanged += (sender, e) => comboBoxData.SelectedItem = comboBox.SelectedItem as ComboBoxData.DataItem;
                    panel.Controls.Add(comboBox);
                    break;
                case CheckBoxData checkBoxData:
                    panel.Controls.AddRange(checkBoxData.AvailableItems.Select(item =>
                    {
                        var checkBox = new CheckBox { Text = item.Text, Checked = item.Checked, AutoSize = true };
                        checkBox.CheckedChanged += (sender, e) => item.Checked = checkBox.Checked;
                        return (Control)checkBox;
                    }).ToArray());
                    break;
            }
            return panel;
        }
    }
}
