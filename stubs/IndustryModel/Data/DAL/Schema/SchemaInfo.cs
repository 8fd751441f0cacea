// Stand-in for the Industry Model's schema information of a document (TBConnection.GetSchemaInfo()):
// the tables and views of its SQLite database, read from sqlite_master.
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.DAL.Schema
{
    internal class SchemaInfo : ISchemaInfo
    {
        private readonly TBConnection connection;

        internal SchemaInfo(TBConnection connection)
        {
            this.connection = connection;
        }

        public ITable GetTable(string name)
        {
            using (var command = new SqliteCommand("SELECT name, type, sql FROM sqlite_master WHERE type IN ('table', 'view') AND name = @name COLLATE NOCASE", connection.Database))
            {
                command.Parameters.AddWithValue("@name", name ?? string.Empty);
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read() ? new SchemaTable(connection, reader.GetString(0), reader.GetString(1) == "view", reader.IsDBNull(2) ? null : reader.GetString(2)) : null;
                }
            }
        }

        /// <summary>Creates the view of the SELECT statement; an existing view of the name is replaced when asked, else it is an error.</summary>
        public void CreateView(string name, string viewDefinition, bool replaceExisting)
        {
            if (replaceExisting)
            {
                Execute($"DROP VIEW IF EXISTS {FeatureClass.Quote(name)}");
            }
            Execute($"CREATE VIEW {FeatureClass.Quote(name)} AS {viewDefinition}");
            connection.FeatureClasses.Clear();
        }

        internal void Execute(string sql)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
