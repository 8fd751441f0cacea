// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Forms.InfoRedirect: one row of the
// document's TB_GN_INFO_REDIRECT (the info of a feature class opens the form of another table: the
// dialog table's row whose DIALOG_COLUMN_NAME equals the feature's F_COLUMN_NAME). ID -1 = not stored.
namespace Autodesk.Map.IM.Data.Doc.Forms
{
    public class InfoRedirect
    {
        public InfoRedirect(string featureClassTableName)
        {
            FeatureClassTableName = featureClassTableName;
        }

        public long ID { get; internal set; } = -1;

        public string FeatureClassTableName { get; set; }

        public string FeatureClassColumnName { get; set; }

        public string DialogTableName { get; set; }

        public string DialogColumnName { get; set; }

        internal TBConnection Connection { get; set; }

        /// <summary>Deletes the stored redirect.</summary>
        public void Remove()
        {
            using (var command = new Provider.Command("DELETE FROM TB_GN_INFO_REDIRECT WHERE ID = :id", Connection))
            {
                command.Parameters.Add(new Provider.DataParameter("id", Provider.DbDataType.Integer, ID, System.Data.ParameterDirection.Input));
                command.ExecuteNonQuery();
            }
            ID = -1;
        }

        /// <summary>The condition that finds the dialog table's rows ({Fids} stands for the chosen features), instead of the columns.</summary>
        public string InfoFilter { get; set; }
    }
}
