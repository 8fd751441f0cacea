// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Extensions: imports form definitions (an
// XML file of the host's form designer) into the document, as the TB_FORMS row of the file's name
// (NAME, DEFINITION); a definition already there stays unless overwrite is given.
using System.IO;
using System.Xml.Linq;
using Autodesk.Map.IM.Update;

namespace Autodesk.Map.IM.Forms
{
    public static class Extensions
    {
        /// <summary>The document of the connection.</summary>
        public static Document GetDocument(Data.TBConnection connection) => Document.Of(connection);

        public static void ImportDialogDefinition(DocumentStructure updateHelper, string baseDir, string filename, bool overwrite)
        {
            var definition = XDocument.Load(Path.Combine(baseDir, filename)).ToString();
            updateHelper.ExecuteSql("CREATE TABLE IF NOT EXISTS TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT)");
            var written = updateHelper.ExecuteSql(
                (overwrite ? "INSERT OR REPLACE" : "INSERT OR IGNORE") + " INTO TB_FORMS (NAME, DEFINITION) VALUES (@name, @definition)",
                ("@name", filename), ("@definition", definition));
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Detail, written > 0 ? $"Forms {filename} imported" : $"Forms {filename} already there");
        }
    }
}
