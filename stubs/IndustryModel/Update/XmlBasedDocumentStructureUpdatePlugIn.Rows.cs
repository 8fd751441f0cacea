// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn, the
// rows a table of the data model file ships with (a domain's entries): <Row COLUMN="value" ... />
// inside a <Table>; a row whose key is already there stays as it is.
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn
    {
        private static void InsertRows(DocumentStructure updateHelper, XElement table)
        {
            foreach (var row in table.Elements("Row"))
            {
                var values = row.Attributes().Select((a, i) => (Column: $"\"{a.Name.LocalName}\"", Name: "@p" + i, Value: (object)a.Value)).ToList();
                updateHelper.ExecuteSql($"INSERT OR IGNORE INTO \"{(string)table.Attribute("Name")}\" ({string.Join(", ", values.Select(v => v.Column))}) VALUES ({string.Join(", ", values.Select(v => v.Name))})",
                    values.Select(v => (v.Name, v.Value)).ToArray());
            }
        }
    }
}
