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

        public DataItem[] AvailableItems { get; set; } = new DataItem[0];

        public class DataItem
        {
            public DataItem(string text)
            {
                Text = text;
            }

            public string Text { get; }

            public bool Checked { get; set; }
        }
    }
}
