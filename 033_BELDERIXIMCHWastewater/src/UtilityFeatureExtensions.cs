/*
 * Extension returning a utility feature's attribute feature, or null when the utility feature
 * itself is null.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.Wastewater;

public static class UtilityFeatureExtensions
{
    public static Feature? ExtractAttrFeatureOrNull(this UtilityFeature utilityFeature)
    {
        if (utilityFeature is not null)
            return utilityFeature.AttrFeature;
        return null;
    }
}
