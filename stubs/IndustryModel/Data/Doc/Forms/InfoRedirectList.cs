// Stand-in for the Industry Model's info redirects of one table: the rows of the document's
// TB_GN_INFO_REDIRECT table (ID, F_TABLE_NAME, F_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME)
// for that table; Add and Update write them.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Doc.Forms
{
    public class InfoRedirectList : List<InfoRedirect>
    {
        private readonly TBConnection connection;

        public InfoRedirectList(TBConnection connection, string featureClassTableName)
        {
            this.connection = connection;
            Execute("CREATE TABLE IF NOT EXISTS TB_GN_INFO_REDIRECT (ID INTEGER, INFO_FILTER TEXT, F_TABLE_NAME TEXT, F_COLUMN_NAME TEXT, DIALOG_TABLE_NAME TEXT, DIALOG_COLUMN_NAME TEXT)", null);
            var columns = new List<string>();
            using (var command = new SqliteCommand("PRAGMA table_info(TB_GN_INFO_REDIRECT)", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(1).ToUpperInvariant());
                }
            }
            foreach (var column in new[] { "F_COLUMN_NAME", "DIALOG_COLUMN_NAME" })
            {
                if (!columns.Contains(column))
                {
                    Execute($"ALTER TABLE TB_GN_INFO_REDIRECT ADD COLUMN {column} TEXT", null);
                }
            }
            using (var command = new SqliteCommand("SELECT ID, F_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME FROM TB_GN_INFO_REDIRECT WHERE F_TABLE_NAME = @table ORDER BY ID", connection.Database))
            {
                command.Parameters.AddWithValue("@table", featureClassTableName);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        base.Add(new InfoRedirect(featureClassTableName)
                        {
                            ID = reader.GetInt64(0),
                            FeatureClassColumnName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                            DialogTableName = reader.IsDBNull(2) ? null : reader.GetString(2),
                            DialogColumnName = reader.IsDBNull(3) ? null : reader.GetString(3),
                        });
                    }
                }
            }
        }

        /// <summary>Stores the new redirect, which gets the next free id.</summary>
        public new void Add(InfoRedirect redirect)
        {
            using (var command = new SqliteCommand("SELECT COALESCE(MAX(ID), 0) + 1 FROM TB_GN_INFO_REDIRECT", connection.Database))
            {
                redirect.ID = Convert.ToInt64(command.ExecuteScalar());
            }
            Execute("INSERT INTO TB_GN_INFO_REDIRECT (ID, F_TABLE_NAME, F_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME) VALUES (@id, @table, @column, @dialogTable, @dialogColumn)", redirect);
            base.Add(redirect);
        }

        /// <summary>Writes the changed redirect.</summary>
        public void Update(InfoRedirect redirect) =>
            Execute("UPDATE TB_GN_INFO_REDIRECT SET F_TABLE_NAME = @table, F_COLUMN_NAME = @column, DIALOG_TABLE_NAME = @dialogTable, DIALOG_COLUMN_NAME = @dialogColumn WHERE ID = @id", redirect);

        private void Execute(string sql, InfoRedirect redirect)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                if (redirect != null)
                {
                    command.Parameters.AddWithValue("@id", redirect.ID);
                    command.Parameters.AddWithValue("@table", redirect.FeatureClassTableName);
                    command.Parameters.AddWithValue("@column", (object)redirect.FeatureClassColumnName ?? DBNull.Value);
                    command.Parameters.AddWithValue("@dialogTable", (object)redirect.DialogTableName ?? DBNull.Value);
                    command.Parameters.AddWithValue("@dialogColumn", (object)redirect.DialogColumnName ?? DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
