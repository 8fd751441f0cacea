// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Forms.InfoRedirectList: the info
// redirects of one feature class table, read from and written to the document's TB_INFO_REDIRECT
// (created when the document has none).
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
            Execute("CREATE TABLE IF NOT EXISTS TB_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_CLASS_TABLE_NAME TEXT, F_CLASS_COLUMN_NAME TEXT, DIALOG_TABLE_NAME TEXT, DIALOG_COLUMN_NAME TEXT)", null);
            using (var command = new SqliteCommand("SELECT ID, F_CLASS_TABLE_NAME, F_CLASS_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME FROM TB_INFO_REDIRECT WHERE F_CLASS_TABLE_NAME = @table ORDER BY ID", connection.Database))
            {
                command.Parameters.AddWithValue("@table", featureClassTableName);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        base.Add(new InfoRedirect(reader.GetString(1))
                        {
                            ID = reader.GetInt64(0),
                            FeatureClassColumnName = reader.IsDBNull(2) ? null : reader.GetString(2),
                            DialogTableName = reader.IsDBNull(3) ? null : reader.GetString(3),
                            DialogColumnName = reader.IsDBNull(4) ? null : reader.GetString(4),
                        });
                    }
                }
            }
        }

        /// <summary>Stores a new redirect; it gets its ID.</summary>
        public new void Add(InfoRedirect item)
        {
            Execute("INSERT INTO TB_INFO_REDIRECT (F_CLASS_TABLE_NAME, F_CLASS_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME) VALUES (@table, @column, @dialogTable, @dialogColumn)", item);
            using (var command = new SqliteCommand("SELECT last_insert_rowid()", connection.Database))
            {
                item.ID = (long)command.ExecuteScalar();
            }
            base.Add(item);
        }

        /// <summary>Writes a stored redirect's values.</summary>
        public void Update(InfoRedirect item)
        {
            Execute("UPDATE TB_INFO_REDIRECT SET F_CLASS_TABLE_NAME = @table, F_CLASS_COLUMN_NAME = @column, DIALOG_TABLE_NAME = @dialogTable, DIALOG_COLUMN_NAME = @dialogColumn WHERE ID = @id", item);
        }

        private void Execute(string sql, InfoRedirect item)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                if (item != null)
                {
                    command.Parameters.AddWithValue("@id", item.ID);
                    command.Parameters.AddWithValue("@table", item.FeatureClassTableName);
                    command.Parameters.AddWithValue("@column", item.FeatureClassColumnName);
                    command.Parameters.AddWithValue("@dialogTable", item.DialogTableName);
                    command.Parameters.AddWithValue("@dialogColumn", item.DialogColumnName);
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
