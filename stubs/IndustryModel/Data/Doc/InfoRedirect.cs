// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.InfoRedirect: where the info of a
// feature class's features is shown: the form of another table, its records found by the filter
// ({Fids} stands for the chosen FIDs).
namespace Autodesk.Map.IM.Data.Doc
{
    public class InfoRedirect
    {
        public InfoRedirect(string featureClassName)
        {
            FeatureClassName = featureClassName;
        }

        public string FeatureClassName { get; }

        public string DialogTableName { get; set; }

        public string InfoFilter { get; set; }
    }
}
