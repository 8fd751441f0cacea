using System.Collections.Generic;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.DistrictHeating.Functions;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

internal static class MapSelectionDhSite
{
    /// <summary>
    /// Checks if the Feature class is valid and return the site id
    /// </summary>
    /// <param name="plugin"></param>
    /// <param name="featureClassName"></param>
    /// <returns></returns>
    public static long SelectFromMap(DialogPlugIn plugin, IEnumerable<string> featureClassName)
    {
        var feature = plugin.SelectFromMap();

        if (feature == null || !IsFeatureClassValid(feature?.FeatureClass?.Name)) return 0;

        // 0 is also returned when the feature has no FID_SITE attribute.
        if (feature.Attributes.TryGet("FID_SITE", out var siteId))
        {
            return siteId.ValueLong;
        }

        return 0;
    }


    /// <summary>
    /// Checks if class name exists in FeatureClassName
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private static bool IsFeatureClassValid(string name)
    {
        // A null or empty class name is rejected before the lookup.
        if (string.IsNullOrEmpty(name)) return false;

        List<string> featureClassNames = new() { "DH_SITE_POINT", "DH_SITE_LINE", "DH_SITE_POLYGON" };

        return featureClassNames.Contains(name);
    }
}
