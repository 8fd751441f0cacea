/*
 * Lets the user pick a feature on the map and returns the FID of its attribute object when that
 * object belongs to featureClassName, otherwise 0.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.Streetmanagement.Functions;

namespace BELDERIX.IM.CH.Streetmanagement.Helper;

public static class SmStStreetHelper
{
    public static long SelectFromMap(DialogPlugIn plugin, string featureClassName)
    {
        var feature = DialogExtensions.SelectFromMap(plugin);
        if (feature == null)
        {
            return 0;
        }

        // Features of a class ending in _TBL return their FID_PARENT directly, without the
        // class-name check.
        if (feature.FeatureClass.Name.EndsWith("_TBL"))
        {
            return feature.Attributes["FID_PARENT"].ValueLong;
        }

        var attrFeatureClass = feature.FindAttrObject();
        if (attrFeatureClass == null)
        {
            return 0;
        }

        if (!featureClassName.Equals(attrFeatureClass.FeatureClass.Name))
        {
            return 0;
        }

        return attrFeatureClass.FID;
    }
}
