// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.ComboBoxData: the data of a
// workflow's combo box: the items offered and the one selected.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class ComboBoxData : WorkflowData
    {
        public ComboBoxData(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
        }

        public DataItem[] AvailableItems { get; set; } = new DataItem[0];

        /// <summary>Whether the control sorts the items by their text.</summary>
        public bool Sorted { get; set; } = true;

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
            public DataItem(string text)
            {
                Text = text;
            }

            public string Text { get; }

            public DataItem(string text, object tag)
                : this(text)
            {
                Tag = tag;
            }

            /// <summary>The object the item stands for.</summary>
            public object Tag { get; }

            /// <summary>Whether choosing the item is a valid choice (an item without object is none).</summary>
            public bool ValidSelection => Tag != null;

            public override string ToString() => Text;
        }
    }
}
