/*
 * Links a point to a site and finds the site a point belongs to. MapClick lets the user pick a
 * site-related feature on the map, turns it into a site FID according to its feature class, and
 * passes that FID with the point FID to AddPointToSite.SetSite. FormClick and GetSiteName both use
 * GetSiteFeature. GetSiteFeature follows the GA_POINT whose FID_ATTR is the given FID, through its
 * FID_SITE, to a GA_SI_SITE feature.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using System;
using System.Linq;
using BELDERIX.IM.CH.Gas.Forms;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.Functions
{
    class AddPointToSiteHelper
    {
        internal static void MapClick(Document doc, long fidPoint)
        {
            // Nothing changes if the user cancels the pick.
            if (!doc.Map.ChooseFeature(Resources.MapSelectSite, out var feature,
                out var featureClass, out _, out _))
            {
                return;
            }

            Feature attrFeature;
            // A picked geometry feature is resolved to its utility feature's attribute feature. If
            // that throws AttributeNotFoundException, the class checks below run on the picked
            // feature itself.
            try
            {
                attrFeature = feature.GetUtilityFeatureFromGeomFeature().AttrFeature;
            }
            catch (AttributeNotFoundException)
            {
                attrFeature = feature;
            }

            if (attrFeature.FeatureClass.Name.Equals("GA_SI_SITE"))
            {
                AddPointToSite.SetSite(doc.Connection, fidPoint, attrFeature.FID);
            }
            else if (attrFeature.FeatureClass.Name.Equals("GA_SI_SITE_CA") ||
                     attrFeature.FeatureClass.Name.Equals("GA_SI_SITE_L"))
            {
                // GA_SI_SITE_CA and GA_SI_SITE_L supply the site through FID_SITE, and
                // GA_SI_SITE_TBL through FID_PARENT. If that attribute is missing, nothing is set
                // and no message is shown.
                if (attrFeature.Attributes.TryGet("FID_SITE", out var attr))
                {
                    AddPointToSite.SetSite(doc.Connection, fidPoint, attr.ValueLong);
                }
            }
            else if (attrFeature.FeatureClass.Name.Equals("GA_SI_SITE_TBL"))
            {
                if (attrFeature.Attributes.TryGet("FID_PARENT", out var attr))
                {
                    AddPointToSite.SetSite(doc.Connection, fidPoint, attr.ValueLong);
                }
            }
            else
            {
                doc.Map.WriteMessage(Resources.MapSelectSiteError);
            }
        }

        internal static void FormClick(Document doc, long fidPoint)
        {
            var siteFeature = GetSiteFeature(doc, fidPoint);
            if (siteFeature != null)
            {
                doc.OpenDialog(siteFeature.FID);
            }
        }

        internal static string GetSiteName(Document doc, long fidPoint)
        {
            var siteFeature = GetSiteFeature(doc, fidPoint);
            // An empty result means either no site was found or the site has no NAME_NUMBER.
            if (siteFeature!=null && siteFeature.Attributes.TryGet("NAME_NUMBER", out _))
            {
                return siteFeature.Attributes.Get("NAME_NUMBER").ValueString;
            }

            return string.Empty;
        }

        private static Feature GetSiteFeature(Document doc, long fidPoint)
        {
            // fidPoint is matched against FID_ATTR, so it is the point's attribute FID. If several
            // GA_POINT rows match, the first one returned is used.
            var gaPoints = doc.Connection.FeatureClasses["GA_POINT"].GetFeatures($"FID_ATTR = {fidPoint}").ToList();

            Feature ga_point = null;

            if (gaPoints.Count > 0)
            {
                ga_point = gaPoints.First();
            }

            // A missing point, a null FID_SITE and any exception while reading or loading all
            // yield null, so callers only need a null check.
            try
            {
                if (ga_point == null)
                {
                    return null;
                }

                if (ga_point.Attributes["FID_SITE"].IsDBNull)
                {
                    return null;
                }

                return doc.Connection.FeatureClasses.Get("GA_SI_SITE").GetFeature(ga_point.Attributes.Get("FID_SITE").ValueLong);
            }
            catch
            {
                return null;
            }
        }
    }
}
