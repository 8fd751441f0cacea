/*
 * Finds features whose ILI2 OID columns are null or empty and fills them with newly created OIDs.
 * Analyze runs only when a document is open and the user confirms. It scans every writable feature
 * class that has any of the three ILI2 columns, reports each empty value as a result row and
 * stores the FIDs in a dictionary keyed by class name. Fix must run after Analyze, because it
 * walks that dictionary. For each class, Fix suspends the feature rules, then writes new OIDs
 * attribute by attribute in batches within transactions, and finally restores the rules.
 */
using BELDERIX.API.Core;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Transactions;
using BELDERIX.IM.BT.DBMaintenance.Interlis2OID.Models;
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Tools.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace BELDERIX.IM.BT.DBMaintenance.Interlis2OID
{
    public class OneClickIli2OidValue : DatabaseCheck, IFixable
    {
        /// <summary>
        /// Result codes reported by Analyze.
        /// </summary>
        public enum Error
        {
            [LRKeyDescription("OneClickIli2OidValue_Error_EmptyOID")]
            Ili2OidEmpty = 0,
        }

        /// <summary>
        /// Built anew by each confirmed Analyze and read by Fix; keyed by feature class name, so
        /// two classes with the same name would collide on Add.
        /// </summary>
        Dictionary<string, FeatureClassWithMissingOidValues> featureClassesWithMissingOidValues;

        public override string Title => Properties.Resources.OneClickIli2OidValue_Title;

        public override string Description => Properties.Resources.OneClickIli2OidValue_Description;

        /// <summary>
        /// Null until Fix first runs; Fix resets it to 0 after confirmation and adds the count from
        /// each written batch, then reports the total.
        /// </summary>
        public int? FixedIssues { get; set; }

        public sealed override bool IsSupported
        {
            get
            {
                Assembly assembly = this.GetType().Assembly;
                string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
                string productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;

                // The license must activate for the product named in this assembly's
                // AssemblyProductAttribute; because of the &&, the base check is evaluated only
                // when activation succeeds.
                return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false) && base.IsSupported;
            }
        }

        /// <summary>
        /// A class is analyzed if it has at least one of these attribute names; each name found is
        /// checked on its own.
        /// </summary>
        private List<string> ili2Attributes = new List<string> { "ILI2_OID", "ILI2_OID_MODEL", "ILI2_OID_NODE" };

        public OneClickIli2OidValue() : base()
        {
            // The column order matches the values passed to each Result in Analyze: class caption,
            // attribute name, FID.
            ResultsTitle = new string[]
            {
                Properties.Resources.FeatureClass,
                Properties.Resources.Attribute,
                "FID",
            };
        }

        #region Analyze

        public override void Analyze(IStatusDisplay statusDisplay)
        {
            // With no open document the check only adds a warning and does nothing else.
            if (this.Document is null)
            {
                Messages.Add(new Message(Properties.Resources.OneClickIli2OidValue_NotAvailableInBatch, Status.Warning));
                return;
            }

            var result = MessageBox.Show(Properties.Resources.OneClickIli2OidValue_AnalyzeMessage, Properties.Resources.OneClickIli2OidValue_Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
                return;

            this.featureClassesWithMissingOidValues = new Dictionary<string, FeatureClassWithMissingOidValues>();

            // The maximum counts all classes, but a step is taken only for classes that are
            // scanned to the end, so skipped classes leave the bar short.
            statusDisplay.Maximum = Connection.FeatureClasses.Count;
            statusDisplay.Status = Properties.Resources.OneClickIli2OidValue_Status;

            foreach (FeatureClass featureClass in Connection.FeatureClasses)
            {
                // On cancel the dictionary keeps only the classes finished so far, and Fix will
                // only process those.
                if (statusDisplay.CancelRequested)
                    break;

                if (featureClass.ReadOnly)
                    continue;

                // Intersect drops duplicates, so each ILI2 column is checked at most once per
                // class.
                var foundAttributes = featureClass.Attributes.Select(attr => attr.Name).Intersect(this.ili2Attributes);

                if (foundAttributes.Count() == 0)
                    continue;

                var featureClassWithMissingOidValues = new FeatureClassWithMissingOidValues(featureClass);

                foreach (var attributeName in foundAttributes)
                {
                    var oidAttribute = new OidAttribute(attributeName);

                    // All features of the class are read again for each ILI2 attribute found, e.g.
                    // three passes when all three columns exist.
                    foreach (Feature feature in featureClass.GetFeatures())
                    {
                        // A DB null and an empty string both count as missing.
                        if (feature.Attributes[attributeName].IsDBNull || string.IsNullOrEmpty(feature.Attributes[attributeName].ValueString))
                        {
                            Results.Add(new Result(Error.Ili2OidEmpty, featureClass.Caption, attributeName, feature.FID));
                            oidAttribute.FeaturesWithMissingOidValue.Add(feature.FID);
                        }
                    }

                    // The attribute is stored even when no feature is missing a value; Fix then
                    // loops over an empty list for it.
                    featureClassWithMissingOidValues.OidAttributes.Add(attributeName, oidAttribute);
                }

                this.featureClassesWithMissingOidValues.Add(featureClass.Name, featureClassWithMissingOidValues);

                statusDisplay.PerformStep();
            }
        }

        #endregion Analyze

        #region Fix

        /// <summary>
        /// Expects the dictionary from the last Analyze, so only features found missing at that
        /// time are written.
        /// </summary>
        public void Fix(IStatusDisplay statusDisplay)
        {
            if (this.Document is null)
            {
                Messages.Add(new Message(Properties.Resources.OneClickIli2OidValue_NotAvailableInBatch, Status.Warning));
                return;
            }

            var result = MessageBox.Show(Properties.Resources.OneClickIli2OidValue_FixMessage, Properties.Resources.OneClickIli2OidValue_Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
                return;

            var ili2OidCheck = new Ili2OidChecker();

            FixedIssues = 0;

            // Reads the OID type and prefix from the document settings; if that fails, nothing is
            // written and no result total is reported.
            if (!ili2OidCheck.GetAndCheckOidTypeAndPrefix(this.Document.Settings, out var oidType, out var oidPrefix))
            {
                Messages.Add(new Message(Properties.Resources.OneClickIli2OidValue_Fix_CouldNotReadOIDSettings, Status.Failed));
                return;
            }

            // Without an OID type (the older generation named it GUID) the IDs are made from the
            // prefix; without one nothing is written.
            if (oidType == OidType.None && string.IsNullOrEmpty(oidPrefix))
            {
                Messages.Add(new Message(Properties.Resources.OneClickIli2OidValue_Fix_PrefixMissing, Status.Failed));
                return;
            }

            // Total of missing values over all classes and attributes; e.g. one class missing 3
            // ILI2_OID and 2 ILI2_OID_MODEL values plus another missing 4 gives 9 steps.
            statusDisplay.Maximum = featureClassesWithMissingOidValues.Values.Sum(elem => elem.OidAttributes.Sum(sub => sub.Value.FeaturesWithMissingOidValue.Count));
            statusDisplay.Status = Properties.Resources.OneClickIli2OidValue_Fix_Status;

            foreach (var featureClassWithMissingOidValues in this.featureClassesWithMissingOidValues.Values)
            {
                CreateOidsForFeatureClass(featureClassWithMissingOidValues, oidType, oidPrefix, statusDisplay);

                // Cancel is checked only between classes here; the inner loops check it as well.
                if (statusDisplay.CancelRequested) // User cancelled in progress window
                    break;
            }

            Messages.Add(new Message(string.Format(Properties.Resources.OneClickIli2OidValue_Fix_Result, FixedIssues), Status.Done));
        }

        private void CreateOidsForFeatureClass(FeatureClassWithMissingOidValues featureClassWithMissingOidValues, OidType oidType, string oidPrefix, IStatusDisplay statusDisplay)
        {
            var featureClass = featureClassWithMissingOidValues.FeatureClass;
            // Feature rules are suspended for the whole class while its OIDs are written; a failed
            // suspension is reported, but the class is still written.
            var featureRuleSuspendResults = FeatureRuleHelper.DisableFeatureRules(featureClass, this.Connection);

            foreach (var featureRuleSuspendResult in featureRuleSuspendResults.Where(elem => elem.SuspendSuccess != true))
            {
                Messages.Add(new Message(featureRuleSuspendResult.ErrorMessage, Status.Error));
            }

            try
            {
                foreach (var featurClassWithMissingOisValues in featureClassWithMissingOidValues.OidAttributes.Values)
                {
                    CreateOidsForFeatureClassAttribute(featurClassWithMissingOisValues, featureClass, oidType, oidPrefix, statusDisplay);

                    if (statusDisplay.CancelRequested) // User cancelled in progress window
                        return;
                }
            }
            finally
            {
                // Runs on normal completion, on cancel and on exceptions, and tries to reactivate
                // every result, including any whose suspension failed.
                foreach (var featureRuleSuspendResult in featureRuleSuspendResults)
                {
                    if (!featureRuleSuspendResult.Reactivate())
                    {
                        Messages.Add(new Message(featureRuleSuspendResult.ErrorMessage, Status.Error));
                    }
                }
            }
        }

        private void CreateOidsForFeatureClassAttribute(OidAttribute featureClassAttributeWithMissingOisValues, FeatureClass featureClass, OidType oidType, string oidPrefix, IStatusDisplay statusDisplay)
        {
            // Each attribute gets its own OID controller and transaction.
            var oidController = new OIDController();
            using (var transactionController = new TransactionController(Connection))
            {
                List<Feature> featuresToWrite = new List<Feature>();
                foreach (var fid in featureClassAttributeWithMissingOisValues.FeaturesWithMissingOidValue)
                {
                    // When no OID can be created, the FID is reported and skipped; continue also
                    // skips the cancel check and the progress step for it.
                    if (!oidController.CreateOID(oidType, oidPrefix, out var newOid))
                    {
                        Messages.Add(new Message(string.Format(Properties.Resources.OneClickIli2OidValue_Fix_Error, featureClass.Caption, fid, featureClassAttributeWithMissingOisValues.Name), Status.Error));
                        continue;
                    }

                    try
                    {
                        // The feature is reloaded by FID, so any failure to load or set it is
                        // reported per FID and the loop goes on.
                        var feature = featureClass.GetFeature(fid);
                        feature.Attributes[featureClassAttributeWithMissingOisValues.Name].Value = newOid;
                        featuresToWrite.Add(feature);
                    }
                    catch
                    {
                        Messages.Add(new Message(string.Format(Properties.Resources.OneClickIli2OidValue_Fix_Error, featureClass.Caption, fid, featureClassAttributeWithMissingOisValues.Name), Status.Error));
                    }

                    // Flushes every 1000 collected features and commits, e.g. 2500 missing values
                    // write at 1000 and 2000, and the last 500 are written after the loop. The
                    // test is also true while the list is empty, for example after the first FID
                    // fails; then nothing is written and only the transaction restarts.
                    if (featuresToWrite.Count % 1000 == 0)
                    {
                        FixedIssues += this.WriteFeaturesBulk(featureClass, featuresToWrite, featureClassAttributeWithMissingOisValues.Name, statusDisplay);
                        transactionController.CommitAndBeginNewTransaction();
                        featuresToWrite = new List<Feature>();
                    }

                    if (statusDisplay.CancelRequested)
                        break;

                    statusDisplay.PerformStep();
                }

                // Writes the remainder, and also runs after a cancel, so features already given an
                // OID are still saved before the final commit.
                FixedIssues += this.WriteFeaturesBulk(featureClass, featuresToWrite, featureClassAttributeWithMissingOisValues.Name, statusDisplay);

                transactionController.CommitTransaction();
            }
        }

        /// <summary>
        /// Returns how many features were saved; an empty batch returns 0 without calling the
        /// database.
        /// </summary>
        private int WriteFeaturesBulk(FeatureClass featureClass, List<Feature> featuresToWrite, string oidAttributeName, IStatusDisplay statusDisplay)
        {
            if (featuresToWrite.Count == 0)
                return 0;

            try
            {
                featureClass.UpdateFeatures(featuresToWrite, false, false);
                return featuresToWrite.Count;
            }
            catch
            {
                // If the bulk update throws, each feature is retried alone, so one failing feature
                // costs only its own update.
                return WriteFeaturesOneByOne(featureClass, featuresToWrite, oidAttributeName, statusDisplay);
            }
        }

        private int WriteFeaturesOneByOne(FeatureClass featureClass, List<Feature> featuresToWrite, string oidAttributeName, IStatusDisplay statusDisplay)
        {
            int updateCnt = 0;
            foreach (var feature in featuresToWrite)
            {
                try
                {
                    // The copy is needed because UpdateFeature takes a ref parameter, and C# does
                    // not allow passing a foreach iteration variable by ref.
                    var f = feature;

                    featureClass.UpdateFeature(ref f, false, false);
                    updateCnt++;
                }
                catch
                {
                    // The failure is reported with the FID, and the loop moves on to the next
                    // feature.
                    Messages.Add(new Message(string.Format(Properties.Resources.OneClickIli2OidValue_Fix_Error, featureClass.Caption, feature?.FID, oidAttributeName), Status.Error));
                }

                if (statusDisplay.CancelRequested)
                    break;
            }
            // Counts only successful updates, and that count is added to FixedIssues.
            return updateCnt;
        }

        #endregion Fix
    }
}
