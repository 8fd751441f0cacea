// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.InfoRedirectList: the info redirects of
// a feature class, kept in the document's table TB_INFO_REDIRECT (F_CLASS_NAME, DIALOG_TABLE_NAME,
// INFO_FILTER), made when missing; Add stores the redirect.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Doc
{
    public class InfoRedirectList : List<InfoRedirect>
    {
        private readonly TBConnection connection;

        public InfoRedirectList(TBConnection connection, string featureClassName)
        {
            this.connection = connection;
            Execute("CREATE TABLE IF NOT EXISTS TB_INFO_REDIRECT (F_CLASS_NAME TEXT, DIALOG_TABLE_NAME TEXT, INFO_FILTER TEXT)", null);
            using (var command = new SqliteCommand("SELECT DIALOG_TABLE_NAME, INFO_FILTER FROM TB_INFO_REDIRECT WHERE F_CLASS_NAME = @name", connection.Database))
            {
                command.Parameters.AddWithValue("@name", featureClassName);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        base.Add(new InfoRedirect(featureClassName) { DialogTableName = reader.GetString(0), InfoFilter = reader.GetString(1) });
                    }
                }
            }
        }

        public new void Add(InfoRedirect redirect)
        {
            base.Add(redirect);
            Execute("INSERT INTO TB_INFO_REDIRECT VALUES (@name, @dialog, @filter)", redirect);
        }

        private void Execute(string sql, InfoRedirect redirect)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                if (redirect != null)
                {
                    command.Parameters.AddWithValue("@name", redirect.FeatureClassName);
                    command.Parameters.AddWithValue("@dialog", redirect.DialogTableName);
                    command.Parameters.AddWithValue("@filter", redirect.InfoFilter);
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
