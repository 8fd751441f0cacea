// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.RelationNode: the relation of a column of
// the XML data model to the column of a parent table.
namespace Autodesk.Map.IM.Update.Xml
{
    public class RelationNode
    {
        public string ParentTable { get; set; }

        public string ParentColumn { get; set; }

        public RelationTypeEnum RelationType { get; set; }
    }
}
