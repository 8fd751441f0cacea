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

        /// <summary>Stores the check as a new row of TB_DATA_CHECK (created when missing) and gives it its ID; a parent ID of 0 or less stores none.</summary>
        public void Add(DataCheck dataCheck)
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_DATA_CHECK (ID INTEGER PRIMARY KEY, PARENT_ID INTEGER, NAME TEXT, CAPTION TEXT, DESCRIPTION TEXT, SQL_STATEMENT TEXT, ACTIVE INTEGER)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
            using (var command = new SqliteCommand("INSERT INTO TB_DATA_CHECK (ID, PARENT_ID, NAME, CAPTION, DESCRIPTION, SQL_STATEMENT, ACTIVE) SELECT IFNULL(MAX(ID), 0) + 1, @parent, @name, @name, @description, @sql, @active FROM TB_DATA_CHECK; SELECT MAX(ID) FROM TB_DATA_CHECK", connection.Database))
            {
                command.Parameters.AddWithValue("@parent", dataCheck.ParentDataCheckID > 0 ? (object)dataCheck.ParentDataCheckID : DBNull.Value);
                command.Parameters.AddWithValue("@name", dataCheck.Name);
                command.Parameters.AddWithValue("@description", dataCheck.Description);
                command.Parameters.AddWithValue("@sql", dataCheck.DataCheckSqlStatement);
                command.Parameters.AddWithValue("@active", dataCheck.Active ? 1 : 0);
                dataCheck.ID = Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>Deletes every check of the document.</summary>
        public void Clear()
        {
            if (connection.ExistsTable("TB_DATA_CHECK"))
            {
                using (var command = new SqliteCommand("DELETE FROM TB_DATA_CHECK", connection.Database))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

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
