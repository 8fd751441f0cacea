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

        protected WorkflowData(WorkflowSupport workflowSupport, string key, string settingsThema, string settingsKey)
            : this(workflowSupport, key, null, settingsThema, settingsKey)
        {
        }

        public delegate void DataChangedDelegate(WorkflowData sender, System.EventArgs e);

        public delegate void EnabledChangedDelegate(WorkflowData sender, System.EventArgs e);

        /// <summary>The list (of a workflow container) the data is in.</summary>
        public WorkflowDataList DataList { get; internal set; }

        /// <summary>Raised when a value of the data changes.</summary>
        public event DataChangedDelegate DataChanged;

        /// <summary>Raised when the control's enabled state changes.</summary>
        public event EnabledChangedDelegate EnabledChanged;

        protected internal void OnDataChanged() => DataChanged?.Invoke(this, System.EventArgs.Empty);

        private bool controlEnabled = true;

        public bool ControlEnabled
        {
            get => controlEnabled;
            set
            {
                controlEnabled = value;
                EnabledChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>Tells the data that the workflow's interaction with the map succeeded.</summary>
        public virtual void InteractionSuccessful()
        {
        }

        /// <summary>Whether the data holds what the workflow needs to go on.</summary>
        public virtual bool DataComplete => true;

        /// <summary>Reads the values last kept in the document settings.</summary>
        public virtual void RetrieveSettings()
        {
        }

        /// <summary>Keeps the values in the document settings.</summary>
        public virtual void SaveSettings()
        {
        }

        public Autodesk.Map.IM.Forms.Document Document => WorkflowSupport.Document;

        public Autodesk.Map.IM.Settings.Dependency SettingsDependency => Autodesk.Map.IM.Settings.Dependency.ByDocument;

        public WorkflowSupport WorkflowSupport { get; }

        public string Key { get; }

        public string Title { get; }

        public string SettingsThema { get; }

        public string SettingsKey { get; }
    }
}
