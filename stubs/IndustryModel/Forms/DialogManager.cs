// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogManager: the forms of a document. A
// forms file (root Topobase) holds rows of the form tables (TB_GN_DIALOG, TB_GN_CONTROL, ...), one
// element per row, one child element per column; importing writes them into the document's tables of
// those names (created when missing), replacing the rows of the same ID.
using System;
using System.Linq;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Forms
{
    public class DialogManager
    {
        private readonly Document document;

        public DialogManager(Document document)
        {
            this.document = document;
        }

        public void ImportDialog(string fileName)
        {
            var root = XDocument.Load(fileName).Root;
            var rows = root.Elements().Where(e => e.Name.LocalName.StartsWith("TB_", StringComparison.Ordinal) && e.HasElements).ToList();
            if (rows.Count == 0)
            {
                throw new FormatException($"{fileName} holds no forms.");
            }
            var database = document.Connection.Database;
            foreach (var row in rows)
            {
                var table = row.Name.LocalName;
                var columns = row.Elements().Select(e => e.Name.LocalName).ToList();
                using (var command = new SqliteCommand($"CREATE TABLE IF NOT EXISTS {table} ({string.Join(", ", columns.Select(c => c + (c == "ID" ? " INTEGER" : " TEXT")))})", database))
                {
                    command.ExecuteNonQuery();
                }
                if (columns.Contains("ID"))
                {
                    using (var command = new SqliteCommand($"DELETE FROM {table} WHERE ID = @id", database))
                    {
                        command.Parameters.AddWithValue("@id", row.Element("ID").Value);
                        command.ExecuteNonQuery();
                    }
                }
                using (var command = new SqliteCommand($"INSERT INTO {table} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select((c, i) => "@p" + i))})", database))
                {
                    for (var i = 0; i < columns.Count; i++)
                    {
                        command.Parameters.AddWithValue("@p" + i, row.Element(columns[i]).Value);
                    }
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
