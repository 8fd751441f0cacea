// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClasses: the feature classes of a
// document (TBConnection.FeatureClasses).
namespace Autodesk.Map.IM.Data
{
    public class FeatureClasses : FeatureClassCollection
    {
        public FeatureClasses(TBConnection connection) : base(connection)
        {
        }
    }
}
