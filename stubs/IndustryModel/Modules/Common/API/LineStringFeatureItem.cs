// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.LineStringFeatureItem: the base of
// the wrappers of line string feature classes.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class LineStringFeatureItem : FeatureItem
    {
        protected LineStringFeatureItem(Feature feature) : base(feature)
        {
        }
    }
}
