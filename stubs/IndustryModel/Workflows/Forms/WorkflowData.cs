// Stand-in for the Industry Model's base of the data of a workflow's user control: its key, and the
// settings theme and key its values are kept under.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public abstract class WorkflowData
    {
        protected WorkflowData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
        {
            WorkflowSupport = workflowSupport;
            Key = key;
            Title = title;
            SettingsThema = settingsThema;
            SettingsKey = settingsKey;
        }

        public WorkflowSupport WorkflowSupport { get; }

        public string Key { get; }

        public string Title { get; }

        public string SettingsThema { get; }

        public string SettingsKey { get; }
    }
}
