// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn, the
// columns a data model adds to a table the document already has (e.g. a module's attributes on
// another module's class): a <Table> of the file that is there gets the <Column>s it lacks (SQLite
// adds no key column to a table, so a PRIMARY KEY or UNIQUE column is left to the table's maker).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn
    {
        private static void AddMissingColumns(DocumentStructure updateHelper, XElement table)
        {
            var name = (string)table.Attribute("Name");
            var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var command = new SqliteCommand($"PRAGMA table_info(\"{name}\")", updateHelper.TBConnection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    existing.Add(reader.GetString(1));
                }
            }
            if (existing.Count == 0)
            {
                return;
            }
            foreach (var column in table.Elements("Column").Where(c => !existing.Contains((string)c.Attribute("Name"))))
            {
                var type = (string)column.Attribute("Type");
                if (type.IndexOf("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) < 0 && type.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    updateHelper.ExecuteSql($"ALTER TABLE \"{name}\" ADD COLUMN \"{(string)column.Attribute("Name")}\" {type}");
                }
            }
        }
    }
}
