// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.CompoundPolygonFeatureItem: the base of
// the wrappers of compound polygon feature classes.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class CompoundPolygonFeatureItem : FeatureItem
    {
        protected CompoundPolygonFeatureItem(Feature feature) : base(feature)
        {
        }
    }
}
