/*
 * Links a point's attribute feature to a site, and finds the site a point already belongs to.
 * MapClick lets the user pick a feature on the map and resolves it to a site FID: directly for
 * WA_SI_SITE, through FID_SITE for WA_SI_SITE_CA and WA_SI_SITE_L, or through FID_PARENT for the
 * WA_SI_SITE_TBL label rows. It then hands that FID to AddPointToSite.SetSite. FormClick and
 * GetSiteName share GetSiteFeature, which goes from the point FID via WA_POINT.FID_ATTR and
 * FID_SITE to the WA_SI_SITE feature.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.Water.Forms;
using BELDERIX.IM.CH.Water.Properties;
using System.Collections.Generic;
using System.Linq;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.Water.Functions
{
    internal static class AddPointToSiteHelper
    {
        internal static void MapClick(Document doc, long fidPoint)
        {
            Feature feature;
            FeatureClass fc;
            int x, y;
            // If the user cancels the pick, the method ends and nothing is changed.
            if (!doc.Map.ChooseFeature(Resources.MapSelectSite, out feature, out fc, out x, out y))
            {
                return;
            }

            Feature siteFeature;
            try
            {
                // A picked geometry is mapped to its attribute feature; when that link attribute
                // is absent, the picked feature itself is tested as the site.
                siteFeature = feature.GetUtilityFeatureFromGeomFeature().AttrFeature;
            }
            catch (AttributeNotFoundException)
            {
                siteFeature = feature;
            }

            if (siteFeature.FeatureClass.Name.Equals("WA_SI_SITE"))
            {
                AddPointToSite.SetSite(doc.Connection, fidPoint, siteFeature.FID);
            }
            else if(siteFeature.FeatureClass.Name.Equals("WA_SI_SITE_CA") || siteFeature.FeatureClass.Name.Equals("WA_SI_SITE_L"))
            {
                // When FID_SITE is absent, no site is set and no message is written.
                if (siteFeature.Attributes.TryGet("FID_SITE", out Attribute? attribute))
                {
                    AddPointToSite.SetSite(doc.Connection, fidPoint, attribute.ValueLong);
                }
            }
            else if (siteFeature.FeatureClass.Name.Equals("WA_SI_SITE_TBL"))
            {
                if (siteFeature.Attributes.TryGet("FID_PARENT", out Attribute? attribute))
                {
                    AddPointToSite.SetSite(doc.Connection, fidPoint, attribute.ValueLong);
                }
            }
            else
            {
                // A pick in any other class is reported to the user and leaves the point
                // unchanged.
                doc.Map.WriteMessage(Resources.MapSelectSiteError);
            }
        }

        internal static void FormClick(Document doc, long fidPoint)
        {
            Feature? siteFeature = GetSiteFeature(doc, fidPoint);
            if (siteFeature != null)
            {
                doc.OpenDialog(siteFeature.FID);
            }
        }

        internal static string GetSiteName(Document doc, long fidPoint)
        {
            Feature? siteFeature = GetSiteFeature(doc, fidPoint);
            // Returns an empty string when the point has no site or the site has no NAME_NUMBER
            // attribute.
            if (siteFeature != null && siteFeature.Attributes.TryGet("NAME_NUMBER", out Attribute att))
            {
                return siteFeature.Attributes.Get("NAME_NUMBER").ValueString;
            }
            return string.Empty;
        }

        private static Feature? GetSiteFeature(Document doc, long fidPoint)
        {
            // The geometry row is found by its FID_ATTR, and only the first match is used.
            List<Feature> features = doc.Connection.FeatureClasses["WA_POINT"].GetFeatures("FID_ATTR = " + fidPoint.ToString()).ToList();
            Feature? pointFeature = null;
            if (features.Count > 0) { pointFeature = features.First(); }
            try
            {
                if (pointFeature == null)
                {
                    return null;
                }
                if (pointFeature.Attributes["FID_SITE"].IsDBNull)
                {
                    return null;
                }
                return doc.Connection.FeatureClasses.Get("WA_SI_SITE").GetFeature(pointFeature.Attributes.Get("FID_SITE").ValueLong);
            }
            catch
            {
                return null;
            }
        }
    }
}
