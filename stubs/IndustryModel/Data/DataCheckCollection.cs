// Stand-in for the Industry Model's data checks of a document (TBConnection.DataChecks): the rows of
// TB_DATA_CHECK, read anew on each access; none when the document has no such table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class DataCheckCollection : IEnumerable<DataCheck>
    {
        private readonly TBConnection connection;

        internal DataCheckCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The check of that ID, or null.</summary>
        public DataCheck this[long id] => this.FirstOrDefault(c => c.ID == id);

        public bool Contains(long id) => this[id] != null;

        public bool Contains(string name) => this.Any(c => c.Name == name);

        public IEnumerator<DataCheck> GetEnumerator()
        {
            var checks = new List<DataCheck>();
            if (connection.ExistsTable("TB_DATA_CHECK"))
            {
                using (var command = new SqliteCommand("SELECT ID, PARENT_ID, NAME, CAPTION, DESCRIPTION, SQL_STATEMENT, ACTIVE FROM TB_DATA_CHECK ORDER BY ID", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        checks.Add(new DataCheck(connection, Convert.ToInt64(reader.GetValue(0)))
                        {
                            ParentDataCheckID = reader.IsDBNull(1) ? 0 : Convert.ToInt64(reader.GetValue(1)),
                            Name = reader.IsDBNull(2) ? null : Convert.ToString(reader.GetValue(2)),
                            Caption = reader.IsDBNull(3) ? null : Convert.ToString(reader.GetValue(3)),
                            Description = reader.IsDBNull(4) ? null : Convert.ToString(reader.GetValue(4)),
                            DataCheckSqlStatement = reader.IsDBNull(5) ? null : Convert.ToString(reader.GetValue(5)),
                            Active = reader.IsDBNull(6) || Convert.ToInt64(reader.GetValue(6)) != 0,
                        });
                    }
                }
            }
            return checks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
