// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DBTable: a table of the document's database,
// its rows keyed by their ID column (FID where the table has no ID).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Data.Provider;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class DBTable : Table, IEnumerable<Row>
    {
        /// <summary>The key column: ID, or FID in a table that has FID and no ID (feature and configuration tables).</summary>
        private string IdColumn => !Columns().Contains("ID", StringComparer.OrdinalIgnoreCase) && Columns().Contains("FID", StringComparer.OrdinalIgnoreCase) ? "FID" : "ID";
        private readonly Provider.Connection connection;

        public DBTable(Provider.Connection connection, string tableName)
        {
            this.connection = connection;
            TableName = tableName;
        }

        public override string TableName { get; }

        public override TBConnection TableConnection => connection as TBConnection;

        public string Name => TableName;

        public Provider.Connection Connection => connection;

        public bool Exists() => connection.ExistsTable(TableName);

        /// <summary>The table's columns.</summary>
        public override Attributes Attributes => new Attributes(Columns().ToDictionary(c => c, c => (object)DBNull.Value));

        /// <summary>A new row (not yet stored) with every column empty.</summary>
        public Row CreateRow() => new Row(Columns().ToDictionary(c => c, c => (object)DBNull.Value)) { Table = this };

        /// <summary>The row with that ID, or null.</summary>
        public Row GetRow(long id) => Select($"{Quote(IdColumn)} = @id", new List<DataParameter> { new DataParameter("id", DbDataType.Int64, id, System.Data.ParameterDirection.Input) }).FirstOrDefault();

        /// <summary>The row with that ID, or null (the stand-in reads every column).</summary>
        public Row GetRow(long id, bool includeBlobAttributes, bool includeGeometry) => GetRow(id);

        public Rows GetRows() => new RowList(Select(null, null));

        /// <summary>The rows the SQL condition selects; its parameters are written :name.</summary>
        public Rows GetRows(bool includeBlobAttributes, string whereClause, List<DataParameter> parameters) => new RowList(Select(whereClause, parameters));

        /// <summary>The rows the SQL condition selects.</summary>
        public Rows GetRows(string whereClause) => new RowList(Select(whereClause, null));

        /// <summary>The rows the SQL condition selects; its parameters are written :name.</summary>
        public Rows GetRows(string whereClause, DataParameter[] parameters) => new RowList(Select(whereClause, parameters));

        /// <summary>The rows the SQL condition selects, in the order of the ORDER BY clause given.</summary>
        public Rows GetRows(string whereClause, string orderClause) => new RowList(Select(whereClause, null, orderClause));

        /// <summary>The rows the SQL condition selects, in the order of the ORDER BY clause given (none: the database's order).</summary>
        public Rows GetRows(bool includeBlobAttributes, string whereClause, ICollection<DataParameter> parameters, string orderClause) =>
            new RowList(Select(whereClause, parameters, orderClause));

        /// <summary>SQLite knows no privileges: every operation on an existing table is allowed.</summary>
        public bool IsDatabaseOperationAllowed(PrivilegeType privilege, out string message)
        {
            message = Exists() ? null : $"The table {TableName} does not exist.";
            return message == null;
        }

        /// <summary>Whether every one of the operations is allowed (see the single one); else why not.</summary>
        public bool IsDatabaseOperationAllowed(PrivilegeType[] privileges, out string message)
        {
            message = null;
            foreach (var privilege in privileges)
            {
                if (!IsDatabaseOperationAllowed(privilege, out message))
                {
                    return false;
                }
            }
            return true;
        }

        public long GetRowCount(string whereClause)
        {
            using (var command = Command($"SELECT COUNT(*) FROM {Quote(TableName)}", whereClause, null))
            {
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>Stores the new row; the database gives its ID when it has none.</summary>
        public bool InsertRow(ref Row row)
        {
            var values = row.Attributes.Where(a => !a.IsDBNull).ToList();
            using (var command = new SqliteCommand($"INSERT INTO {Quote(TableName)} ({string.Join(", ", values.Select(a => Quote(a.Name)))}) VALUES ({string.Join(", ", values.Select((a, i) => "@p" + i))})", connection.Database))
            {
                for (var i = 0; i < values.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i].Value);
                }
                if (command.ExecuteNonQuery() != 1)
                {
                    return false;
                }
            }
            if (row.Attributes[IdColumn] is Attribute id && id.IsDBNull)
            {
                using (var command = new SqliteCommand("SELECT last_insert_rowid()", connection.Database))
                {
                    id.Value = command.ExecuteScalar();
                }
            }
            row.Table = this;
            return true;
        }

        /// <summary>Stores the new row (see InsertRow(ref Row)).</summary>
        public bool InsertRow(ref Row row, bool checkConstraints, bool fireEvents) => InsertRow(ref row);

        /// <summary>Deletes the rows of those IDs; answers how many.</summary>
        public int DeleteRows(List<long> ids) =>
            ids.Count == 0 ? 0 : DeleteRows($"{Quote(IdColumn)} IN ({string.Join(", ", ids.Select(id => id.ToString(System.Globalization.CultureInfo.InvariantCulture)))})");

        /// <summary>Deletes the row the SQL condition selects.</summary>
        public int DeleteRow(string whereClause) => DeleteRows(whereClause);

        /// <summary>Writes the row's values to the row of the table with its ID.</summary>
        public void UpdateRow(ref Row row)
        {
            var names = row.Attributes.Select(a => a.Name).Where(n => !string.Equals(n, IdColumn, StringComparison.OrdinalIgnoreCase)).ToList();
            using (var command = new SqliteCommand($"UPDATE {Quote(TableName)} SET {string.Join(", ", names.Select((n, i) => Quote(n) + " = @p" + i))} WHERE {Quote(IdColumn)} = @id", connection.Database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, row.Attributes[names[i]].Value);
                }
                command.Parameters.AddWithValue("@id", row.Attributes.Get(IdColumn).Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Deletes the row of the table with the row's ID.</summary>
        public void DeleteRow(Row row)
        {
            using (var command = new SqliteCommand($"DELETE FROM {Quote(TableName)} WHERE {Quote(IdColumn)} = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@id", row.Attributes.Get(IdColumn).Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Deletes the rows the SQL condition selects; answers how many.</summary>
        public int DeleteRows(string whereClause)
        {
            using (var command = Command($"DELETE FROM {Quote(TableName)}", whereClause, null))
            {
                return command.ExecuteNonQuery();
            }
        }

        public IEnumerator<Row> GetEnumerator() => Select(null, null).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private List<string> Columns()
        {
            var columns = new List<string>();
            using (var command = new SqliteCommand($"PRAGMA table_info({Quote(TableName)})", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(1));
                }
            }
            return columns;
        }

        private List<Row> Select(string whereClause, IEnumerable<DataParameter> parameters, string orderClause = null)
        {
            var rows = new List<Row>();
            using (var command = Command($"SELECT * FROM {Quote(TableName)}", whereClause, parameters, orderClause))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(new Row(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue)) { Table = this });
                }
            }
            return rows;
        }

        /// <summary>The statement with the condition; Oracle's :name parameters become SQLite's @name.</summary>
        private SqliteCommand Command(string sql, string whereClause, IEnumerable<DataParameter> parameters, string orderClause = null)
        {
            var command = new SqliteCommand(sql + (string.IsNullOrWhiteSpace(whereClause) ? string.Empty : " WHERE " + Regex.Replace(whereClause, @":(\w+)", "@$1"))
                + (string.IsNullOrWhiteSpace(orderClause) ? string.Empty : " ORDER BY " + orderClause), connection.Database);
            foreach (var parameter in parameters ?? new List<DataParameter>())
            {
                command.Parameters.AddWithValue("@" + parameter.Name, parameter.Value);
            }
            return command;
        }

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    }
}
