// Stand-in for the Industry Model's RadioButtonControlDesktop: the desktop control of a RadioButtonData,
// one radio button per item (named by the item's key); checking one makes it the data's selected item.
using System.Windows.Forms;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class RadioButtonControlDesktop : WorkflowUserControlDesktop
    {
        public RadioButtonControlDesktop(RadioButtonData data)
            : base(data)
        {
            Name = data.Key;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.Add(new Label { Text = data.Title, AutoSize = true });
            foreach (var item in data.AvailableItems)
            {
                var radioButton = new RadioButton { Name = item.Key, Text = item.Text, AutoSize = true };
                radioButton.CheckedChanged += (sender, e) =>
                {
                    if (radioButton.Checked)
                    {
                        data.SelectedItem = item;
                    }
                };
                panel.Controls.Add(radioButton);
                radioButton.Checked = item.IsDefault;
            }
            Controls.Add(panel);
        }
    }
}
