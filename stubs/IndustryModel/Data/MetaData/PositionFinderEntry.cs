// Stand-in for the Industry Model's PositionFinderEntry: one position finder (search) definition of a document.
namespace Autodesk.Map.IM.Data.MetaData
{
    public class PositionFinderEntry
    {
        public enum GUITypeEnum
        {
            StandardQueryControl,
        }

        public enum InputType
        {
            StringInput,
            LikeStringInput,
            NumberInput,
        }

        public long ID { get; set; }
        public string Name { get; set; }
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
    }
}
