// Stand-in for the Industry Model's workflow container (what WorkflowContainerFactory.Create makes): a
// page with the user controls one above the other and the fly-in's OK and Cancel buttons (tool strip
// buttons "OK" and "Cancel"), which close it. OK is enabled while every data of an enabled control is
// complete (checked again when a data changes and when OK is clicked).
using System;
using System.Windows.Forms;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class GeneralWorkflowContainerDesktop : UserControl, IWorkflowContainer
    {
        private readonly FlowLayoutPanel controls = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };

        public GeneralWorkflowContainerDesktop(string title)
        {
            Text = title;
            var toolStrip = new ToolStrip { Dock = DockStyle.Bottom };
            foreach (var result in new[] { DialogResult.OK, DialogResult.Cancel })
            {
                var button = new ToolStripButton(result.ToString()) { Name = result.ToString() };
                button.Click += (sender, e) =>
                {
                    if (result == DialogResult.Cancel || CheckDataComplete())
                    {
                        Close(result);
                    }
                };
                toolStrip.Items.Add(button);
            }
            Controls.Add(controls);
            Controls.Add(toolStrip);
        }

        /// <summary>The texts the OK and Cancel buttons show (they keep their names).</summary>
        internal void SetButtonTexts(string okText, string cancelText)
        {
            var toolStrip = (ToolStrip)Controls[1];
            toolStrip.Items[DialogResult.OK.ToString()].Text = okText;
            toolStrip.Items[DialogResult.Cancel.ToString()].Text = cancelText;
        }

        public event EventHandler Closed;

        public DialogResult DialogResult { get; private set; } = DialogResult.None;

        public WorkflowDataList DataList => dataList ?? (dataList = new WorkflowDataList(this));

        private WorkflowDataList dataList;

        public void AddWorkflowData(WorkflowData data)
        {
            DataList.Add(data);
            data.DataChanged += (sender, e) => CheckDataComplete();
            data.EnabledChanged += (sender, e) => CheckDataComplete();
            CheckDataComplete();
        }

        public void AddUserControl(IWorkflowUserControl workflowUserControl)
        {
            var userControl = (Control)workflowUserControl;
            controls.Controls.Add(userControl);
            if (userControl.Tag is WorkflowData data)
            {
                AddWorkflowData(data);
            }
        }

        /// <summary>Enables OK while every data of an enabled control is complete; tells whether it is.</summary>
        private bool CheckDataComplete()
        {
            var toolStrip = (ToolStrip)Controls[1];
            return toolStrip.Items[DialogResult.OK.ToString()].Enabled = DataList.TrueForAll(d => !d.ControlEnabled || d.DataComplete);
        }

        private void Close(DialogResult result)
        {
            DialogResult = result;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
