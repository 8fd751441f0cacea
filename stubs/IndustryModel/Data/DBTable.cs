// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DBTable: a table of the document's database.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class DBTable
    {
        private readonly TBConnection connection;

        public DBTable(TBConnection connection, string tableName)
        {
            this.connection = connection;
            TableName = tableName;
        }

        public string TableName { get; }

        public string Name => TableName;

        public TBConnection Connection => connection;

        public bool Exists() => connection.ExistsTable(TableName);

        /// <summary>The column names of the table.</summary>
        private List<string> Columns()
        {
            var columns = new List<string>();
            using (var command = new SqliteCommand($"PRAGMA table_info({FeatureClass.Quote(TableName)})", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(1));
                }
            }
            return columns;
        }

        /// <summary>All rows of the table, read now.</summary>
        public IEnumerable<Row> GetRows()
        {
            var rows = new List<Row>();
            using (var command = new SqliteCommand($"SELECT * FROM {FeatureClass.Quote(TableName)}", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new Dictionary<string, object>();
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        values[reader.GetName(i)] = reader.GetValue(i);
                    }
                    rows.Add(new Row(values) { Table = this });
                }
            }
            return rows;
        }

        /// <summary>A new row with all columns NULL; it reaches the table with <see cref="InsertRow"/>.</summary>
        public Row CreateRow() => new Row(Columns().ToDictionary(c => c, c => (object)DBNull.Value)) { Table = this };

        /// <summary>Writes the row's non-NULL values; a NULL ID column takes the next id of the table.</summary>
        public void InsertRow(ref Row row)
        {
            var names = row.Attributes.Where(a => !a.IsDBNull).Select(a => a.Name).ToList();
            using (var command = new SqliteCommand($"INSERT INTO {FeatureClass.Quote(TableName)} ({string.Join(", ", names.Select(FeatureClass.Quote))}) VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i))})", connection.Database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, row.Attributes[names[i]].Value);
                }
                command.ExecuteNonQuery();
            }
            var id = row.Attributes["ID"];
            if (id != null && id.IsDBNull)
            {
                using (var command = new SqliteCommand("SELECT last_insert_rowid()", connection.Database))
                {
                    id.Value = command.ExecuteScalar();
                }
            }
        }

        /// <summary>Writes the row's values to the row of the table with its ID.</summary>
        public void UpdateRow(ref Row row)
        {
            var names = row.Attributes.Select(a => a.Name).Where(n => !string.Equals(n, "ID", StringComparison.OrdinalIgnoreCase)).ToList();
            using (var command = new SqliteCommand($"UPDATE {FeatureClass.Quote(TableName)} SET {string.Join(", ", names.Select((n, i) => FeatureClass.Quote(n) + " = @p" + i))} WHERE ID = @id", connection.Database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, row.Attributes[names[i]].Value);
                }
                command.Parameters.AddWithValue("@id", row.Attributes.Get("ID").Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Deletes the row of the table with the row's ID.</summary>
        public void DeleteRow(Row row)
        {
            using (var command = new SqliteCommand($"DELETE FROM {FeatureClass.Quote(TableName)} WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@id", row.Attributes.Get("ID").Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
