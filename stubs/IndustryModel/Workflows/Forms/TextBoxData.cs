// Stand-in for the Industry Model's TextBoxData: the data of a workflow's text box.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class TextBoxData : WorkflowData
    {
        public TextBoxData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
        }

        private string content;

        public string Content
        {
            get => content;
            set
            {
                content = value;
                OnDataChanged();
            }
        }

        public int MaxLength { get; set; }
    }
}
