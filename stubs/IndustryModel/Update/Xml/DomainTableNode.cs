// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.DomainTableNode: a domain (lookup) table
// of the XML data model with its values.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Update.Xml
{
    public class DomainTableNode
    {
        public string Name { get; set; }

        public TextNode Caption { get; } = new TextNode();

        /// <summary>The rows: ID and value.</summary>
        public List<KeyValuePair<long, string>> Values { get; } = new List<KeyValuePair<long, string>>();
    }
}
