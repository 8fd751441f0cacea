// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.PointFeatureItem: the base of
// the wrappers of point feature classes.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class PointFeatureItem : FeatureItem
    {
        protected PointFeatureItem(Feature feature) : base(feature)
        {
        }
    }
}
