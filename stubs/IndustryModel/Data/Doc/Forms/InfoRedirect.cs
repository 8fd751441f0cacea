// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Forms.InfoRedirect: a row of the
// document's info redirects (TB_INFO_REDIRECT): the info of a feature of one table opens the form of
// another table, the row found through a column of each.
namespace Autodesk.Map.IM.Data.Doc.Forms
{
    public class InfoRedirect
    {
        public InfoRedirect(string featureClassTableName)
        {
            FeatureClassTableName = featureClassTableName;
        }

        /// <summary>The row's id; below 0 while it is not stored.</summary>
        public long ID { get; internal set; } = -1;

        public string FeatureClassTableName { get; }

        public string FeatureClassColumnName { get; set; }

        public string DialogTableName { get; set; }

        public string DialogColumnName { get; set; }
    }
}
