// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.LabelFeatureItem: the base of
// the wrappers of label tables, whose rows point at their parent feature through FID_PARENT.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public abstract class LabelFeatureItem : FeatureItem
    {
        public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";

        protected LabelFeatureItem(Feature feature) : base(feature)
        {
        }
    }
}
