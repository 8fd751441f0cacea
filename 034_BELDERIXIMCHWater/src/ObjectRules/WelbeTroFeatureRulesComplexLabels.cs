/*
 * Feature rules that keep the complex label rows of sites and hydrants in step with their data.
 * After an update, pump and reservoir changes are traced through WA_POINT to their site, site and
 * hydrant changes collect their own label FIDs, and changed label rows only get their help line
 * redrawn. The collected FIDs then go in one batch per label table to a ComplexLabelHelper. After
 * an insert, new rows in the site or hydrant label tables whose LABEL_DEF_ID matches a site or
 * hydrant definition are passed to InsertLabel.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Water.ObjectRules
{
    /// <summary>
    /// This class is for complexlabel feature rules via Attribute 'FeatureRuleDefAttribute'
    /// </summary>
    public class WelbeTroFeatureRulesComplexLabels : FeatureRulePlugIn
    {
        /// <summary>Determines if license is available.</summary>
        /// <returns>True, if the license has been successfully activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The license check reads the product name from the assembly's
            // AssemblyProductAttribute, uses that product's Title as the version, and activates
            // the license for the module name.
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string version = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, version, Resources.genModulName, false, false);
        }

        /// <summary>
        /// This rule updates ComplexLabel table of sites and hydrants on one point. 
        /// Additionally the help lines of site and hydrant labels are updated when a label was changed
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(125,
               "GB_WA_ComplexLabel_AU", "FRDescriptionComplexLabelUpdate", RuleTriggerEvent.AfterUpdate, "7.00.01")]
        public void GB_WA_ComplexLabel_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // FIDs are gathered over the whole event batch, so each label table gets a single
            // updater call rather than one call per feature; duplicates are not removed.
            List<long> siteList = new List<long> ();
            List<long> hydrantList = new List<long> ();

            foreach (FeatureEventArgs fcArg in eventArgs)
            {
                Feature geomFeature = fcArg.Feature;
                switch (geomFeature.FeatureClass.Name)
                {
                    case "WA_PO_PU_PUMP":
                    case "WA_PO_RE_RESERVOIR":
                        // Pumps and reservoirs are labelled through their site: the helper returns
                        // the site's label FIDs, or null when the feature has no point or site.
                        List<long>? siteFeatures = FindParentToUpdateFromChlid(geomFeature);
                        if (siteFeatures != null && siteFeatures.Count > 0)
                        {
                            siteList.AddRange(siteFeatures);
                        }
                        break;
                    case "WA_SI_SITE":
                        siteList.AddRange(ComplexLabelHelper.GetLabelFids(geomFeature, Connection));
                        break;
                    case "WA_PO_HY_HYDRANT":
                        hydrantList.AddRange(ComplexLabelHelper.GetLabelFids(geomFeature, Connection));
                        break;
                    case "WA_SI_SITE_TBL":
                    case "WA_PO_HY_HYDRANT_TBL":
                        // For label rows, only the help line is redrawn; their text is not
                        // regenerated here.
                        UpdateHelpLine(geomFeature);
                        break;
                }
            }

            //update sitelabels
            UpdateComplexLabels(siteList, "WA_SI_SITE_TBL", ComplexLabelHelper.GetSiteLabelText);
            //update hydrantlabels
            UpdateComplexLabels(hydrantList, "WA_PO_HY_HYDRANT_TBL", ComplexLabelHelper.GetHydrantLabelText);

        }

        /// <summary>
        /// This rule updates ComplexLabel table of sites and hydrants after an insert of a new label
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(126,
               "GB_WA_ComplexLabel_AI", "FRDescriptionComplexLabelInsert", RuleTriggerEvent.AfterInsert, "7.00.01")]
        public void GB_WA_ComplexLabel_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            List<long> siteList = new List<long>();
            List<long> hydrantList = new List<long>();

            foreach (FeatureEventArgs fcArg in eventArgs)
            {

                Feature attrFeature = fcArg.Feature;
                string? attrFC = attrFeature.FeatureClass.Name;

                if (!attrFeature.FeatureClass.Name.Equals("WA_SI_SITE_TBL") && !attrFeature.FeatureClass.Name.Equals("WA_PO_HY_HYDRANT_TBL"))
                {
                    // Features that are not site or hydrant label rows are skipped.
                    continue;
                }

                // A row passes if its LABEL_DEF_ID equals either the site or the hydrant
                // definition id, and the table name alone then decides which list receives it.
                if ((attrFeature.Attributes.Get("LABEL_DEF_ID").ValueLong == ComplexLabelHelper.GetLabelDefinitionId("WA_SI_SITE") || (attrFeature.Attributes.Get("LABEL_DEF_ID").ValueLong == ComplexLabelHelper.GetLabelDefinitionId("WA_PO_HY_HYDRANT"))))
                {
                    switch (attrFC)
                    {
                        case "WA_SI_SITE_TBL":
                            siteList.Add(attrFeature.FID);
                            break;
                        case "WA_PO_HY_HYDRANT_TBL":
                            hydrantList.Add(attrFeature.FID);
                            break;
                    }
                }
            }
            //insert sitelabels
            InsertComplexLabels(siteList, "WA_SI_SITE_TBL", ComplexLabelHelper.GetSiteLabelText);
            //insert hydrantlabels
            InsertComplexLabels(hydrantList, "WA_PO_HY_HYDRANT_TBL", ComplexLabelHelper.GetHydrantLabelText);
        }

        #region Helper
        private void UpdateComplexLabels(List<long> list, string fClass, Func<TBConnection, Feature, string> getLabelTextFunc)
        {
            // For an empty list, no helper is created and nothing is written.
            if (list.Count > 0)
            {
                // Each call builds a new helper bound to the current document and to the given
                // function, which produces the label text for each row.
                IComplexLabelUpdater complexLabelUpdater = new ComplexLabelHelper(Connection.GetDocument(), getLabelTextFunc);
                complexLabelUpdater.UpdateLabel(list, fClass);
            }
        }
        private void InsertComplexLabels(List<long> list, string fClass, Func<TBConnection, Feature, string> getLabelTextFunc)
        {
            if (list.Count > 0)
            {
                IComplexLabelUpdater complexLabelUpdater = new ComplexLabelHelper(Connection.GetDocument(), getLabelTextFunc);
                complexLabelUpdater.InsertLabel(list, fClass);
            }
        }

        private void UpdateHelpLine(Feature feature)
        {
            // The site text function is passed here for both site and hydrant label rows.
            IComplexLabelUpdater complexLabelUpdater = new ComplexLabelHelper(Connection.GetDocument(), ComplexLabelHelper.GetSiteLabelText);
            complexLabelUpdater.UpdateHelpLine(feature);
        }

        private List<long>? FindParentToUpdateFromChlid(Feature fUpdate)
        {
            Document doc = Connection.GetDocument();
            // All WA_POINT features are scanned in memory, and the first one whose FID_ATTR equals
            // the changed feature's FID is taken.
            Feature? dependFeature = doc.Connection.FeatureClasses.Get("WA_POINT").GetFeatures().Where(item => item.Attributes.Get("FID_ATTR").ValueLong == fUpdate.FID).FirstOrDefault();
            if (dependFeature == null)
            {
                return null;
            }
            // The site is loaded through the point's FID_SITE; if no site is found, null is
            // returned and the caller adds nothing.
            long fidSite = dependFeature.Attributes.Get("FID_SITE").ValueLong;
            Feature? siteFeature = doc.Connection.FeatureClasses.Get("WA_SI_SITE").GetFeature(fidSite);
            if (siteFeature != null)
            {
                return ComplexLabelHelper.GetLabelFids(siteFeature, Connection);
            }
            
            return null;
            }
        #endregion
    }
}
