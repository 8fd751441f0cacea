// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.QTable: a feature class as a
// query names it.
namespace Autodesk.Map.IM.Data.DAL.Queries
{
    public class QTable
    {
        public QTable(FeatureClass featureClass)
        {
            FeatureClass = featureClass;
        }

        internal FeatureClass FeatureClass { get; }
    }
}
