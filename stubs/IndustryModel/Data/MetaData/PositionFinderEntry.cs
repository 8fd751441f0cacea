// Stand-in for the Industry Model's PositionFinderEntry: one position finder (search) definition of a document.
// Entries made for a document (TBConnection.PositionFinder) are rows of its TB_POSITION_FINDER table.
namespace Autodesk.Map.IM.Data.MetaData
{
    public class PositionFinderEntry
    {
        public enum GUITypeEnum
        {
            StandardQueryControl,
            Wizard,
            SQL,
            Textbox,
            List,
            String,
            Dialogue,
            Combi,
            SimpleText,
            ComboBox,
            ComboBox_TreeView,
            InputSelecting,
            InputTyping,
            ComboBoxwithTextBox,
            ComboBoxes,
            DropdownList,
        }

        public enum InputType
        {
            StringInput,
            LikeStringInput,
            NumberInput,
            List,
            Object,
            Id,
            Select,
            DropdownListInput,
        }

        public PositionFinderEntry()
        {
        }

        public PositionFinderEntry(TBConnection connection, long id, string name)
        {
            Connection = connection;
            ID = id;
            Name = name;
        }

        internal TBConnection Connection { get; set; }

        public long ID { get; set; }
        public string Name { get; set; }
        public string TableName { get; set; }
        public string PrimaryKeyColumn { get; set; }
        public string GeometryColumn { get; set; }
        public string InputColumn1 { get; set; }
        public string InputColumn2 { get; set; }
        public string StatementTitle1 { get; set; }
        public string StatementTitle2 { get; set; }
        public string StatementTitle3 { get; set; }
        public string SelectStatement1 { get; set; }
        public string SelectStatement2 { get; set; }
        public string SelectStatement3 { get; set; }
        public string GeometryStatement1 { get; set; }
        public string GeometryStatement2 { get; set; }
        public string GeometryStatement3 { get; set; }
        public GUITypeEnum GuiType { get; set; }
        public int Priority { get; set; }
        public InputType InputType1 { get; set; }
        public InputType InputType2 { get; set; }
        public InputType InputType3 { get; set; }

        /// <summary>Writes the entry's values to its row of the document.</summary>
        public void Update() => Connection.PositionFinder.Write(this);
    }
}
