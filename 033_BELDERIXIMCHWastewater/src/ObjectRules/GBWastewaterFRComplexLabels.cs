/*
 * Keeps the complex labels of manholes, sewage works, special constructions and seepage
 * installations up to date through feature rules. Each rule first collects label FIDs into a
 * dictionary with one list per label table, built by CreateLabelFidsDictionary, and then hands the
 * dictionary to UpdateComplexLabels, which rebuilds text only for non-empty lists. After insert,
 * the inserted label rows themselves are collected; after update, labels are found from the
 * changed point features, or from both end features of a changed section. Deleting sections takes
 * two steps: before delete, the labels of the section ends are collected into a property, and
 * after delete they are updated and the property is cleared.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Utilities.FeatureRules;
using Autodesk.Map.IM.FeatureRules.InfoService;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;
using BELDERIX.IM.CH.Wastewater.Functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Wastewater.ObjectRules
{
    public class GBWastewaterFRComplexLabels : FeatureRulePlugIn
    {
        //*****************************************************************************************************************
        //
        // Label update on MH, SW
        //
        //*****************************************************************************************************************

        // logger
        private log4net.ILog logger;

        // Definition label texts
        // complex label WW_PO_MA_MANHOLE_TBL
        const long labelIdMA = 2653;
        // complex label WW_PO_SW_SEWAGE_WORKS_TBL
        const long labelIdSW = 2693;
        // complex label WW_PO_SC_SPEC_CONSTR_TBL
        const long labelIdSC = 2663;
        // complex label WW_PO_SI_SEEPAGE_INST_TBL
        const long labelIdSI = 2673;

        public GBWastewaterFRComplexLabels()
        {
            // logger
            logger = log4net.LogManager.GetLogger(GetType());
        }

        #region FRStateLicense

        /// <summary>
        /// Checks the license through the assembly's product name and the module name; the feature
        /// rules of this class depend on it.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = GetType().Assembly;
            string productName = pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        #endregion FRStateLicense

        #region FRStateLabelUpdate

        /// <summary>
        /// This AfterInsert FeatureRule handles labels on the wastewater dtm on introduction of a 
        /// manhole or sewage works or spec. construction or seepage installation
        /// </summary>
        /// <param name="eventArgs">Stack of feature event args</param>
        /// <param name="parameters">N/A</param>
        [AfterInsertUpdateFeatureRuleDef(126, "GB_WW_ComplexLabel_AI", "FRDescriptionComplexLabelAI", RuleTriggerEvent.AfterInsert, "3.00.03")]
        public void GB_WW_ComplexLabel_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // A fresh dictionary per call, so label FIDs from one batch never carry into the next;
            // the four lists are taken out once and filled in place.
            Dictionary<string, List<long>> labelFidsDictionary = CreateLabelFidsDictionary();
            List<long> fidLabelsMA = labelFidsDictionary["WW_PO_MA_MANHOLE_TBL"];
            List<long> fidLabelsSW = labelFidsDictionary["WW_PO_SW_SEWAGE_WORKS_TBL"];
            List<long> fidLabelsSC = labelFidsDictionary["WW_PO_SC_SPEC_CONSTR_TBL"];
            List<long> fidLabelsSI = labelFidsDictionary["WW_PO_SI_SEEPAGE_INST_TBL"];

            // SW, MA und SC
            foreach (FeatureEventArgs singleFeatureEventArgs in eventArgs)
            {
                Feature feat = singleFeatureEventArgs.Feature;
                switch (feat.FeatureClass.Name)
                {
                    // On insert the features are the label rows themselves, so the FID added is
                    // the label's own FID and not that of a point feature.
                    case "WW_PO_MA_MANHOLE_TBL":
                        {
                            // Only labels of the expected label definition are kept; for example a
                            // manhole label row whose LABEL_DEF_ID differs from 2653 is skipped
                            // and the loop moves on.
                            if (feat.Attributes["LABEL_DEF_ID"].ValueLong != labelIdMA)
                            {
                                continue;
                            }

                            fidLabelsMA.Add(feat.FID);
                        }
                        break;
                    case "WW_PO_SW_SEWAGE_WORKS_TBL":
                        {
                            if (feat.Attributes["LABEL_DEF_ID"].ValueLong != labelIdSW)
                            {
                                continue;
                            }

                            fidLabelsSW.Add(feat.FID);
                        }
                        break;
                    case "WW_PO_SC_SPEC_CONSTR_TBL":
                        {
                            if (feat.Attributes["LABEL_DEF_ID"].ValueLong != labelIdSC)
                            {
                                continue;
                            }

                            fidLabelsSC.Add(feat.FID);
                        }
                        break;
                    case "WW_PO_SI_SEEPAGE_INST_TBL":
                        {
                            if (feat.Attributes["LABEL_DEF_ID"].ValueLong != labelIdSI)
                            {
                                continue;
                            }

                            fidLabelsSI.Add(feat.FID);
                        }
                        break;
                    default:
                        // A feature of any class other than these four ends the rule at once, so
                        // UpdateComplexLabels is not called for this batch, even for labels
                        // already collected.
                        return;
                }
            }

            // Runs the label text update once for the whole batch, after every event argument has
            // been sorted.
            UpdateComplexLabels(labelFidsDictionary);
        }

        /// <summary>
        /// Creates dictionary that will hold all the label FIDs for updating
        /// </summary>
        /// <returns>dictionary label FIDs</returns>
        public Dictionary<string, List<long>> CreateLabelFidsDictionary()
        {
            // The keys here must match the keys read in UpdateComplexLabels and in the rules; any
            // missing key would make those lookups throw.
            return
               new Dictionary<string, List<long>>
               {
                   { "WW_PO_MA_MANHOLE_TBL", new List<long>() },
                   { "WW_PO_SW_SEWAGE_WORKS_TBL", new List<long>() },
                   { "WW_PO_SC_SPEC_CONSTR_TBL", new List<long>() },
                   { "WW_PO_SI_SEEPAGE_INST_TBL", new List<long>() },
               };
        }

        [AfterInsertUpdateFeatureRuleDef(125, "GB_WW_ComplexLabel_AU", "FRDescriptionComplexLabelAU", RuleTriggerEvent.AfterUpdate, "3.00.03")]
        public void GB_WW_ComplexLabel_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // Unlike the insert rule, this rule gets point features and sections, so the label
            // FIDs are found through the features' linked labels.
            Dictionary<string, List<long>> labelFidsDictionary = CreateLabelFidsDictionary();

            // MH, SW und SC at direct updates
            foreach (FeatureEventArgs singleFeatureEventArgs in eventArgs)
            {
                Feature feat = singleFeatureEventArgs.Feature;
                switch (feat.FeatureClass.Name)
                {
                    // A changed section affects the labels of both of its end features, so labels
                    // are collected from both ends.
                    case "WW_PI_SECTION":
                        {
                            GetLabelsFromSection(feat, labelFidsDictionary);
                        }
                        break;
                    case "WW_PO_MA_MANHOLE":
                        {
                            // GetLabelFids adds the FIDs of this manhole's labels of label
                            // definition 2653 to the manhole list; a manhole without such labels
                            // adds nothing.
                            bool success = GetLabelFids(feat, labelIdMA, labelFidsDictionary["WW_PO_MA_MANHOLE_TBL"]);
                            if (!success)
                            {
                                continue;
                            }
                        }
                        break;
                    case "WW_PO_SW_SEWAGE_WORKS":
                        {
                            bool success = GetLabelFids(feat, labelIdSW, labelFidsDictionary["WW_PO_SW_SEWAGE_WORKS_TBL"]);
                            if (!success)
                            {
                                continue;
                            }
                        }
                        break;
                    case "WW_PO_SC_SPEC_CONSTR":
                        {
                            bool success = GetLabelFids(feat, labelIdSC, labelFidsDictionary["WW_PO_SC_SPEC_CONSTR_TBL"]);
                            if (!success)
                            {
                                continue;
                            }
                        }
                        break;
                    case "WW_PO_SI_SEEPAGE_INST":
                        {
                            bool success = GetLabelFids(feat, labelIdSI, labelFidsDictionary["WW_PO_SI_SEEPAGE_INST_TBL"]);
                        }
                        break;
                    default:
                        break;
                }
            }

            UpdateComplexLabels(labelFidsDictionary);
        }

        /// <summary>
        /// Each end FID is looked up separately; a null end is skipped, so a section with only
        /// FID_FEATURE_FROM set adds labels for that one feature.
        /// </summary>
        private void GetLabelsFromSection(Feature sectionFeature, Dictionary<string, List<long>> labelFidsDictionary)
        {
            if (!sectionFeature.Attributes["FID_FEATURE_FROM"].IsDBNull)
            {
                GetLabelFromSection(sectionFeature.Attributes["FID_FEATURE_FROM"].ValueLong, labelFidsDictionary);
            }

            if (!sectionFeature.Attributes["FID_FEATURE_TO"].IsDBNull)
            {
                GetLabelFromSection(sectionFeature.Attributes["FID_FEATURE_TO"].ValueLong, labelFidsDictionary);
            }

        }

        [BeforeDeleteFeatureRuleDef(127, "GB_WW_ComplexLabel_SectionBD", "FRDescriptionComplexLabelSectionBD", "17.00.02")]
        public void GB_WW_ComplexLabel_SectionBD(FidCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // only execute the code, if there are any section geometries in the workflow
            FidCancelEventArgs[] sectionsOnly = eventArgs.Where(arg => arg.FeatureClass.Name.Equals("WW_PI_SECTION")).ToArray();
            // Delete batches without any section leave CorrectComplexLabelsFidsDictionary
            // untouched.
            if (sectionsOnly.Length == 0)
            {
                return;
            }

            // at delete time we need the section details
            // get all sections identified with the current FIDs and read their labels to-be updated
            // these will be the CorrectComplexLabelsFidsDictionary and its content at the time being of "AfterDelete".

            CorrectComplexLabelsFidsDictionary = CreateLabelFidsDictionary();
            // The sections are read while they still exist, since the after-delete rule only
            // receives FIDs and could no longer read FID_FEATURE_FROM and FID_FEATURE_TO; null
            // results are dropped.
            var sectionFeatures = Connection.FeatureClasses["WW_PI_SECTION"].GetFeatures(false, sectionsOnly.Select(sectionArg => sectionArg.FID)).IgnoreNullItems();
            foreach (Feature sectionFeature in sectionFeatures)
            {
                GetLabelsFromSection(sectionFeature, CorrectComplexLabelsFidsDictionary);
            }
        }

        /// <summary>
        /// State shared between the before-delete and after-delete section rules: set by the first,
        /// used and reset to null by the second.
        /// </summary>
        private Dictionary<string, List<long>> CorrectComplexLabelsFidsDictionary { get; set; }

        [AfterDeleteFeatureRuleDef(127, "GB_WW_ComplexLabel_SectionAD", "FRDescriptionComplexLabelSectionAD", "17.00.02")]
        public void GB_WW_ComplexLabel_SectionAD(FidEventArgs[] eventArgs, params string[] parameters)
        {
            // only execute the code, if there are any section geometries in the workflow
            FidEventArgs[] sectionsOnly = eventArgs.Where(arg => arg.FeatureClass.Name.Equals("WW_PI_SECTION")).ToArray();
            if (sectionsOnly.Length == 0)
            {
                return;
            }

            // Null means the before-delete rule did not prepare labels for this delete, so there
            // is nothing to update.
            if (CorrectComplexLabelsFidsDictionary == null)
            {
                return;
            }

            // Updates the labels of the features that were connected to the deleted sections.
            UpdateComplexLabels(CorrectComplexLabelsFidsDictionary);

            // Cleared so a later after-delete event cannot reuse the FIDs of an earlier delete.
            CorrectComplexLabelsFidsDictionary = null;
        }

        private void UpdateComplexLabels(Dictionary<string, List<long>> labelFidsDictionary)
        {
            // Expects all four keys from CreateLabelFidsDictionary to be present.
            List<long> fidLabelsMA = labelFidsDictionary["WW_PO_MA_MANHOLE_TBL"];
            List<long> fidLabelsSW = labelFidsDictionary["WW_PO_SW_SEWAGE_WORKS_TBL"];
            List<long> fidLabelsSC = labelFidsDictionary["WW_PO_SC_SPEC_CONSTR_TBL"];
            List<long> fidLabelsSI = labelFidsDictionary["WW_PO_SI_SEEPAGE_INST_TBL"];

            // Each label table is updated only when its list has FIDs, always in the order
            // manhole, sewage works, special construction, seepage installation; a label FID
            // reached twice stays twice in its list.
            if (fidLabelsMA.Count > 0)
            {
                // Each helper is given the label table name, the connection and the function that
                // builds the label text for one feature.
                IComplexLabelUpdater updater = new ComplexLabelHelper("WW_PO_MA_MANHOLE_TBL", Connection, ComplexLabelHelper.GetManholeLabelText);
                updater.UpdateLabel(fidLabelsMA);
            }

            if (fidLabelsSW.Count > 0)
            {
                // The sewage works text function takes only the feature, so a lambda adapts it to
                // the connection-and-feature form the helper expects.
                IComplexLabelUpdater updater = new ComplexLabelHelper("WW_PO_SW_SEWAGE_WORKS_TBL", Connection, (connection, feature) => ComplexLabelHelper.GetSewageLabelText(feature));
                updater.UpdateLabel(fidLabelsSW);
            }
            
            if (fidLabelsSC.Count > 0)
            {
                IComplexLabelUpdater updater = new ComplexLabelHelper("WW_PO_SC_SPEC_CONSTR_TBL", Connection, ComplexLabelHelper.GetSpecialConstrLabelText);
                updater.UpdateLabel(fidLabelsSC);
            }

            if (fidLabelsSI.Count > 0)
            {
                IComplexLabelUpdater updater = new ComplexLabelHelper("WW_PO_SI_SEEPAGE_INST_TBL", Connection, ComplexLabelHelper.GetSeepageLabelText);
                updater.UpdateLabel(fidLabelsSI);
            }
        }

        /// <summary>
        /// Get the existing complex label fids for the working feature
        /// </summary>
        /// <param name="f">feature</param>
        /// <param name="labelDefId">id of the label which should be included</param>
        /// <param name="fidLabels">List of existing label fids</param>
        /// <returns>true or false</returns>
        private bool GetLabelFids(Feature f, long labelDefId, List<long> fidLabels)
        {
            bool retVal = false;
            // A label definition id unknown to the connection leaves the list unchanged and
            // returns false.
            LabelDef labelDef = Connection.LabelDefs[labelDefId];
            if (labelDef != null)
            {
                // Asks the feature for its labels of this label definition and appends all of
                // their FIDs to the caller's list.
                var ftlLabelWWAttrDtm = f.GetLabelFeatures(labelDef);
                if (ftlLabelWWAttrDtm.Count > 0)
                {
                    foreach (long fidLabel in ftlLabelWWAttrDtm.FIDs)
                    {
                        fidLabels.Add(fidLabel);
                    }

                    // True only when at least one label FID was added.
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Handle update of point ob type
        /// </summary>
        /// <param name="fidPoint">fid of post/point</param>
        /// <param name="labelFidsDictionary">dictionary with label FIDs</param>
        /// <returns>true or false</returns>
        private bool GetLabelFromSection(long fidPoint, Dictionary<string, List<long>> labelFidsDictionary)
        {
            bool retVal = false;

            // The FID is looked up across the feature classes of the connection, since a section
            // end may belong to any of the four point classes.
            IEnumerable<Feature> FtlPoint = Connection.FeatureClasses.GetFeatures(
            new List<long> { fidPoint }, true);

            // Anything other than exactly one feature found, for example zero for a deleted end,
            // adds no labels and returns false.
            if (FtlPoint.Count() == 1)
            {
                Feature f = FtlPoint.FirstOrDefault();
                // The switch uses the point class names without the _TBL suffix, and each case
                // maps to the matching label table list.
                switch (f.FeatureClass.Name)
                {
                    case "WW_PO_MA_MANHOLE":
                        {
                            GetLabelFids(f, labelIdMA, labelFidsDictionary["WW_PO_MA_MANHOLE_TBL"]);
                        }
                        break;
                    case "WW_PO_SW_SEWAGE_WORKS":
                        {
                            GetLabelFids(f, labelIdSW, labelFidsDictionary["WW_PO_SW_SEWAGE_WORKS_TBL"]);
                        }
                        break;
                    case "WW_PO_SC_SPEC_CONSTR":
                        {
                            GetLabelFids(f, labelIdSC, labelFidsDictionary["WW_PO_SC_SPEC_CONSTR_TBL"]);
                        }
                        break;
                    case "WW_PO_SI_SEEPAGE_INST":
                        {
                            GetLabelFids(f, labelIdSI, labelFidsDictionary["WW_PO_SI_SEEPAGE_INST_TBL"]);
                        }
                        break;
                    default:
                        break;
                }
                // True as soon as exactly one feature was found, whether or not its class matched
                // a case or labels were added.
                retVal = true;
            }

            return retVal;
        }
        #endregion
    }
}
