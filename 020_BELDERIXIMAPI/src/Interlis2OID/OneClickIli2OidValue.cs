/*
 * Finds features whose ILI2 OID attributes are null or empty and fills them with newly created
 * OIDs. Analyze runs only with an open document and after the user agrees to a slow run. For each
 * attribute a class has, it records the FIDs missing a value, both as result rows and in
 * missingOids. Fix relies on Analyze having filled missingOids: it reads the OID type and prefix
 * from the document settings, writes one fresh OID per recorded FID and counts the successes in
 * FixedIssues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Tools.Localization;

using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Interlis2OID
{
    public class OneClickIli2OidValue : DatabaseCheck, IFixable
    {
        /// <summary>
        /// Maps each feature class to its attribute names, and each name to the FIDs whose value
        /// was missing. It is rebuilt on each confirmed Analyze and read by Fix.
        /// </summary>
        private Dictionary<FeatureClass, Dictionary<string, List<long>>> missingOids;

        public override string Title => Resources.OneClickIli2OidValue_Title;
        public override string Description => Resources.OneClickIli2OidValue_Description;

        public int? FixedIssues { get; set; }

        private List<string> ili2Attributes = new List<string> { "ILI2_OID", "ILI2_OID_MODEL", "ILI2_OID_NODE" };

        public enum Error
        {
            [LRKeyDescription("OneClickIli2OidValue_Error_EmptyOID")]
            Ili2OidEmpty
        }

        public OneClickIli2OidValue()
        {
            ResultsTitle = new[]
            {
                Resources.FeatureClass,
                Resources.Attribute,
                "FID"
            };
        }

        public override void Analyze(IStatusDisplay statusDisplay)
        {

            if (Document == null)
            {
                Messages.Add(new Message(Resources.OneClickIli2OidValue_NotAvailableInBatch, Status.Cancel));
                return;
            }
            if (MessageBox.Show(Resources.OneClickIli2OidValue_SlowProcessMessage, Resources.OneClickIli2OidValue_SlowProcessTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            this.missingOids = new Dictionary<FeatureClass, Dictionary<string, List<long>>>();

            statusDisplay.Maximum = Connection.FeatureClasses.Count;
            statusDisplay.Status = Resources.OneClickIli2OidValue_Status;

            foreach (var fc in Connection.FeatureClasses)
            {
                Dictionary<string, List<long>> featuresWithMissingOid;
                // A cancel returns at once, leaving missingOids with only the classes finished so
                // far, which is all a later Fix will process.
                if (statusDisplay.CancelRequested)
                {
                    return;
                }

                // Read-only classes are never scanned, so they get no results and no fixes.
                if (fc.ReadOnly) continue;

                // Intersect compares names exactly, so an attribute spelled "ili2_oid" in lower
                // case is not checked.
                var attributes = fc.Attributes.Select(attr => attr.Name).Intersect(this.ili2Attributes);

                if (attributes.Count() != 0)
                {
                    featuresWithMissingOid = new Dictionary<string, List<long>>();

                    attributes.ForEach(attr => { featuresWithMissingOid.Add(attr, new List<long>()); });

                    foreach (var item in fc.GetFeatures())
                    {
                        foreach (var attr in attributes)
                        {
                            // A value counts as missing when it is database null or its string
                            // form is empty. A feature missing two attributes yields two result
                            // rows and two list entries.
                            if (item.Attributes[attr].IsDBNull || string.IsNullOrEmpty(item.Attributes[attr].ValueString))
                            {

                                this.Results.Add(new Result(Error.Ili2OidEmpty, new object[] { fc.Caption, attr, item.FID }));
                                featuresWithMissingOid[attr].Add(item.FID);
                            }
                        }
                    }

                    // Classes that have the attributes are added even when nothing is missing,
                    // which gives Fix empty lists to walk.
                    missingOids.Add(fc, featuresWithMissingOid);
                    statusDisplay.PerformStep();
                }
            }
        }

        public void Fix(IStatusDisplay statusDisplay)
        {

            if (Document == null)
            {
                Messages.Add(new Message(Resources.OneClickIli2OidValue_NotAvailableInBatch, Status.Cancel));
                return;
            }

            var checker = new Ili2OidChecker();
            // The count is reset before the settings checks, so a run that stops on settings
            // reports zero rather than an earlier count.
            FixedIssues = 0;

            if (!checker.GetAndCheckOidTypeAndPrefix(Document.Settings, out var oidType, out var prefix))
            {
                Messages.Add(new Message(Resources.OneClickIli2OidValue_Fix_CouldNotReadOIDSettings, Status.Error));
                return;
            }

            // A prefix is required only when the OID type is None; any other type is accepted even
            // with an empty prefix.
            if (oidType == OidType.None && string.IsNullOrEmpty(prefix))
            {
                Messages.Add(new Message(Resources.OneClickIli2OidValue_Fix_PrefixMissing, Status.Error));
                return;
            }

            var controller = new OIDController();
            statusDisplay.Maximum = Connection.FeatureClasses.Count;
            statusDisplay.Status = Resources.OneClickIli2OidValue_Fix_Status;

            foreach (var tuple in missingOids)
            {
                if (statusDisplay.CancelRequested)
                {
                    return;
                }

                var fc = tuple.Key;

                foreach (var attr in tuple.Value)
                {
                    foreach (var fid in attr.Value)
                    {
                        // Each FID gets its own newly created OID. When creation fails or the
                        // update throws, a warning names the class, FID and attribute, and the
                        // loop moves on to the next FID.
                        if (controller.CreateOID(oidType, prefix, out var oid))
                        {
                            try
                            {
                                // The feature is fetched again by FID and written back through
                                // UpdateFeature, so each fix is a separate update.
                                var feature = fc.GetFeature(fid);
                                feature.Attributes[attr.Key].Value = oid;
                                fc.UpdateFeature(ref feature);
                                FixedIssues++;
                            }
                            catch
                            {
                                Messages.Add(new Message(
                                    string.Format(Resources.OneClickIli2OidValue_Fix_Error, fc.Caption, fid, attr.Key), Status.Warning));
                            }
                        }
                        else
                        {
                            Messages.Add(new Message(
                               string.Format(Resources.OneClickIli2OidValue_Fix_Error, fc.Caption, fid, attr.Key), Status.Warning));
                        }

                    }
                }
                statusDisplay.PerformStep();
            }

            Messages.Add(new Message(string.Format(Resources.OneClickIli2OidValue_Fix_Result, FixedIssues), Status.Information));
        }

    }
}
