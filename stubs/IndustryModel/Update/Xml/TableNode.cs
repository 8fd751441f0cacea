// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.TableNode: a plain table (no feature
// class) of the XML data model, with its columns as the data model file gives them (name, SQL type).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Update.Xml
{
    public class TableNode
    {
        public string Name { get; set; }

        /// <summary>The columns: name and SQL type, in order.</summary>
        public List<KeyValuePair<string, string>> Columns { get; } = new List<KeyValuePair<string, string>>();
    }
}
