// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.FeatureClassNode: a feature class of the
// XML data model.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update.Xml
{
    public class FeatureClassNode
    {
        public string Name { get; set; }

        public TextNode Caption { get; } = new TextNode();

        public FeatureClassType Type { get; set; }

        /// <summary>The feature class this one is a child of (null for none).</summary>
        public FeatureClassNode Parent { get; set; }

        public FeatureClassNode LabelFeatureClass { get; set; }

        public List<TableAttributeNode> Attributes { get; } = new List<TableAttributeNode>();
    }
}
