// Stand-in for the Industry Model's RadioButtonData: the data of a workflow's radio buttons: the items offered and the one chosen.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class RadioButtonData : WorkflowData
    {
        public RadioButtonData(WorkflowSupport workflowSupport, string key, string title, bool isGroupBoxVisible, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            IsGroupBoxVisible = isGroupBoxVisible;
        }

        public RadioButtonData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : this(workflowSupport, key, title, true, settingsThema, settingsKey)
        {
        }

        public bool IsGroupBoxVisible { get; }

        /// <summary>The item whose radio button is checked.</summary>
        public DataItem CheckedItem => SelectedItem ?? System.Linq.Enumerable.FirstOrDefault(AvailableItems, i => i.Checked);

        public DataItem[] AvailableItems { get; set; } = new DataItem[0];

        /// <summary>The item chosen; choosing another raises DataChanged.</summary>
        public DataItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    OnDataChanged();
                }
            }
        }

        private DataItem selectedItem;

        public class DataItem
        {
            public DataItem(string text, string key) : this(text, key, false)
            {
            }

            public DataItem(string text, string key, bool isDefault)
            {
                Text = text;
                Key = key;
                IsDefault = isDefault;
                Checked = isDefault;
            }

            public string Text { get; }

            public string Key { get; }

            /// <summary>The item's key, as the checked item tells it.</summary>
            public object Tag => Key;

            public bool IsDefault { get; }

            public bool Enabled { get; set; } = true;

            public bool Checked { get; set; }

            public override string ToString() => Text;
        }
    }
}
