// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.WorkflowUserControlFactory: makes
// the user control of a workflow's data (a combo box, check boxes, radio buttons, or the selection's caption);
// the control's Tag is the data, which the control keeps up to date (a tick raises the data's
// DataChanged). A report choice lists the reports; a double-click on one raises the control's DoubleClick.
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Report;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public static class WorkflowUserControlFactory
    {
        private class UserControlPanel : FlowLayoutPanel, IChooseReportControl
        {
            public WorkflowData Data => Tag as WorkflowData;

            public void RaiseDoubleClick() => OnDoubleClick(System.EventArgs.Empty);
        }

        public static IWorkflowUserControl Create(WorkflowData data)
        {
            // Data of a plug-in's own kind name their desktop control.
            var control = (WorkflowUserControlAttribute)System.Attribute.GetCustomAttribute(data.GetType(), typeof(WorkflowUserControlAttribute));
            if (control != null)
            {
                var userControl = (Control)System.Activator.CreateInstance(control.DesktopControlType, data);
                userControl.Name = data.Key;
                userControl.Tag = data;
                return (IWorkflowUserControl)userControl;
            }
            if (data is FeatureSelectionData featureSelectionData && featureSelectionData.SelectableFeatureClasses == null)
            {
                return new FeatureSelectionControlDesktop(featureSelectionData);
            }
            if (data is RadioButtonData radioButtonData)
            {
                return new RadioButtonControlDesktop(radioButtonData);
            }
            var panel = new UserControlPanel { Name = data.Key, Tag = data, AutoSize = true, FlowDirection = FlowDirection.TopDown };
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
                        var checkBox = new CheckBox { Name = item.Text, Text = item.Text, Checked = item.Checked, AutoSize = true };
                        checkBox.CheckedChanged += (sender, e) =>
                        {
                            item.Checked = checkBox.Checked;
                            checkBoxData.OnDataChanged();
                        };
                        return (Control)checkBox;
                    }).ToArray());
                    break;
                case ChooseReportData reportData:
                    var listBox = new ListBox { Name = data.Key + "ListBox" };
                    listBox.Items.AddRange(reportData.AvailableReports.ToArray());
                    listBox.SelectedIndexChanged += (sender, e) => reportData.SelectedReport = listBox.SelectedItem as Report;
                    listBox.DoubleClick += (sender, e) => panel.RaiseDoubleClick();
                    panel.Controls.Add(listBox);
                    break;
            }
            return panel;
        }
    }
}
