// Stand-in for the Industry Model's documents of a system database (SysConnection.Documents): the
// industry models on the server, by name. The stand-in's system database lists them in its table
// TB_DOCUMENTS (NAME, FILENAME: the SQLite file that plays the model; ID, where given, the model's id).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Sys
{
    public class Documents : IEnumerable<Forms.Document>
    {
        private readonly List<Forms.Document> documents = new List<Forms.Document>();

        internal Documents(SqliteConnection database)
        {
            using (var exists = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name = 'TB_DOCUMENTS'", database))
            {
                if (Convert.ToInt64(exists.ExecuteScalar()) == 0)
                {
                    return;
                }
            }
            using (var command = new SqliteCommand("SELECT * FROM TB_DOCUMENTS ORDER BY NAME", database))
            using (var reader = command.ExecuteReader())
            {
                var columns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                while (reader.Read())
                {
                    var document = new Forms.Document(null, new TBConnection(Convert.ToString(reader["FILENAME"])) { DocumentName = Convert.ToString(reader["NAME"]) });
                    if (columns.Contains("ID"))
                    {
                        document.ID = new Guid(Convert.ToString(reader["ID"]));
                    }
                    documents.Add(document);
                }
            }
        }

        /// <summary>The document with that id, or null.</summary>
        public Forms.Document this[Guid id] => documents.FirstOrDefault(d => d.ID == id);

        /// <summary>The document of that name, or null.</summary>
        public Forms.Document this[string name] => documents.FirstOrDefault(d => d.Name == name);

        public IEnumerator<Forms.Document> GetEnumerator() => documents.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
