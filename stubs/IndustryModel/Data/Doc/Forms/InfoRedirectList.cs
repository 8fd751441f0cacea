// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Forms.InfoRedirectList: the info
// redirects of one feature class table, read from TB_GN_INFO_REDIRECT (ID, F_TABLE_NAME,
// F_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME, INFO_FILTER); Add inserts a row, Update writes one back.
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data.Doc.Forms
{
    public class InfoRedirectList : List<InfoRedirect>
    {
        private readonly TBConnection connection;

        public InfoRedirectList(TBConnection connection, string featureClassTableName)
        {
            this.connection = connection;
            new Command("CREATE TABLE IF NOT EXISTS TB_GN_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_TABLE_NAME TEXT, F_COLUMN_NAME TEXT, DIALOG_TABLE_NAME TEXT, DIALOG_COLUMN_NAME TEXT, INFO_FILTER TEXT)", connection).ExecuteNonQuery();
            using (var command = new Command("SELECT ID, F_TABLE_NAME, F_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME, INFO_FILTER FROM TB_GN_INFO_REDIRECT WHERE upper(F_TABLE_NAME) = upper(:tbl) ORDER BY ID", connection))
            {
                command.Parameters.Add(new DataParameter("tbl", DbDataType.VarChar, featureClassTableName, System.Data.ParameterDirection.Input));
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        base.Add(new InfoRedirect(reader[1] as string)
                        {
                            ID = Convert.ToInt64(reader[0]),
                            FeatureClassColumnName = reader[2] as string ?? string.Empty,
                            DialogTableName = reader[3] as string,
                            DialogColumnName = reader[4] as string,
                            Connection = connection,
                            InfoFilter = reader[5] as string,
                        });
                    }
                }
            }
        }

        public new void Add(InfoRedirect redirect)
        {
            using (var command = new Command("SELECT coalesce(max(ID), 0) + 1 FROM TB_GN_INFO_REDIRECT", connection))
            {
                redirect.ID = Convert.ToInt64(command.ExecuteScalar());
            }
            redirect.Connection = connection;
            Write("INSERT INTO TB_GN_INFO_REDIRECT (ID, F_TABLE_NAME, F_COLUMN_NAME, DIALOG_TABLE_NAME, DIALOG_COLUMN_NAME, INFO_FILTER) VALUES (:id, :tbl, :col, :dlg, :dlgcol, :filter)", redirect);
            base.Add(redirect);
        }

        public void Update(InfoRedirect redirect) =>
            Write("UPDATE TB_GN_INFO_REDIRECT SET F_TABLE_NAME = :tbl, F_COLUMN_NAME = :col, DIALOG_TABLE_NAME = :dlg, DIALOG_COLUMN_NAME = :dlgcol, INFO_FILTER = :filter WHERE ID = :id", redirect);

        private void Write(string sql, InfoRedirect redirect)
        {
            using (var command = new Command(sql, connection))
            {
                command.Parameters.Add(new DataParameter("id", DbDataType.Integer, redirect.ID, System.Data.ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("tbl", DbDataType.VarChar, redirect.FeatureClassTableName, System.Data.ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("col", DbDataType.VarChar, redirect.FeatureClassColumnName, System.Data.ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("dlg", DbDataType.VarChar, redirect.DialogTableName, System.Data.ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("dlgcol", DbDataType.VarChar, redirect.DialogColumnName, System.Data.ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("filter", DbDataType.VarChar, redirect.InfoFilter, System.Data.ParameterDirection.Input));
                command.ExecuteNonQuery();
            }
        }
    }
}
