using System.Data;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.Gas.Forms
{
    /// <summary>
    /// Links a network point to a site: the GA_POINT geometries of the point's attribute feature get
    /// the site's FID in FID_SITE.
    /// </summary>
    internal static class AddPointToSite
    {
        internal static void SetSite(TBConnection connection, long fidPoint, long fidSite)
        {
            var gaPoint = connection.FeatureClasses["GA_POINT"];
            var parameters = new[] { new DataParameter("fidPoint", DbDataType.Int64, fidPoint, ParameterDirection.Input) };
            foreach (var feature in gaPoint.GetFeatures("FID_ATTR = :fidPoint", parameters))
            {
                var point = feature;
                point.Attributes["FID_SITE"].Value = fidSite;
                gaPoint.UpdateFeature(ref point);
            }
        }
    }
}
