// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.CheckBoxData: the data of a
// workflow's check boxes, one per item.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class CheckBoxData : WorkflowData
    {
        public CheckBoxData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
        }

        public CheckBoxData(WorkflowSupport workflowSupport, string key, string title, bool isGroupBoxVisible, string settingsThema, string settingsKey)
            : this(workflowSupport, key, title, settingsThema, settingsKey)
        {
            IsGroupBoxVisible = isGroupBoxVisible;
        }

        public bool IsGroupBoxVisible { get; } = true;

        public DataItem[] AvailableItems { get; set; } = new DataItem[0];

        /// <summary>The items whose check box is ticked.</summary>
        public DataItem[] CheckedItems => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(AvailableItems, i => i.Checked));

        public class DataItem
        {
            public DataItem(string text)
            {
                Text = text;
            }

            public DataItem(string text, object tag, bool enabled, System.Windows.Forms.CheckState state)
                : this(text)
            {
                Tag = tag;
                Enabled = enabled;
                Checked = state == System.Windows.Forms.CheckState.Checked;
            }

            public object Tag { get; }

            public bool Enabled { get; set; } = true;

            public string Text { get; }

            public bool Checked { get; set; }
        }
    }
}
