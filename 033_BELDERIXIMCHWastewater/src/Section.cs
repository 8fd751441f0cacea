/*
 * Wraps a feature as a soft-split utility line item and exposes the wrapped feature as
 * AttrFeature.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.Wastewater
{
    internal class Section : SoftSplitUtilityLineFeatureItem
    {
        public Feature AttrFeature
        {
            get { return base.Feature; }
        }

        internal Section(Feature attrFeature) : base(attrFeature)
        {
        }
    }
}
