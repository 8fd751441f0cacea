// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Forms.InfoRedirect: for a feature of one
// table the info opens the form of another (the row whose dialog column equals the feature's column).
// A redirect not yet stored has an ID below zero.
namespace Autodesk.Map.IM.Data.Doc.Forms
{
    public class InfoRedirect
    {
        public InfoRedirect(string featureClassTableName)
        {
            FeatureClassTableName = featureClassTableName;
        }

        public long ID { get; internal set; } = -1;

        public string FeatureClassTableName { get; }

        public string FeatureClassColumnName { get; set; }

        public string DialogTableName { get; set; }

        public string DialogColumnName { get; set; }
    }
}
