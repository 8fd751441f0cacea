using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.DistrictHeating.Functions;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

internal static class MapSelection
{
    /// <summary>
    /// Checks if the Feature class is valid and return the parent id or the fid
    /// </summary>
    /// <param name="plugin"></param>
    /// <param name="featureClassName"></param>
    /// <returns></returns>
    public static long SelectFromMap(DialogPlugIn plugin, IEnumerable<string> featureClassName)
    {
        // The input is materialised once, because it is searched after the map pick.
        featureClassName = featureClassName.ToList();
        var feature = plugin.SelectFromMap();

        // 0 means nothing was picked or the pick was rejected.
        if (feature == null) return 0;

        // Table features (class names ending _TBL) return FID_PARENT directly, without checking
        // the allowed class names.
        if (feature.FeatureClass.Name.EndsWith("_TBL"))
        {
            return feature.Attributes["FID_PARENT"].ValueLong;
        }

        var parentFeature = feature.FindAttrObject();

        if (parentFeature == null) return 0;

        // The parent is returned only when its class is in the allowed list; otherwise 0.
        return !featureClassName.Contains(parentFeature.FeatureClass.Name) ? 0 : parentFeature.FID;
    }
}
