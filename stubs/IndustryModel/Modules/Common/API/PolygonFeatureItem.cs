// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.PolygonFeatureItem: the base of
// the wrappers of polygon feature classes.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class PolygonFeatureItem : FeatureItem
    {
        protected PolygonFeatureItem(Feature feature) : base(feature)
        {
        }
    }
}
