// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClasses: the feature classes of one
// document (TBConnection.FeatureClasses), as FeatureClassCollection finds them.
namespace Autodesk.Map.IM.Data
{
    public class FeatureClasses : FeatureClassCollection
    {
        public FeatureClasses(TBConnection connection)
            : base(connection)
        {
        }
    }
}
