// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.TableAttributeNode: a column of a table
// of the XML data model.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update.Xml
{
    public class TableAttributeNode
    {
        public string Name { get; set; }

        public TextNode Caption { get; } = new TextNode();

        public DataType Type { get; set; }

        public bool Nullable { get; set; }

        public int Length { get; set; }

        public int Precision { get; set; }

        public int Scale { get; set; }

        /// <summary>The domain table whose ID the column holds (null for none).</summary>
        public DomainTableNode Domain { get; set; }

        /// <summary>The relations of the column to parent tables.</summary>
        public System.Collections.Generic.List<RelationNode> Relations { get; } = new System.Collections.Generic.List<RelationNode>();
    }
}
