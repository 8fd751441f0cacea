/*
 * Feature rules that record inserted, updated and deleted features as Added, Modified or Deleted
 * entries in a sync table through SyncTableController, after a license check tied to the
 * assembly's product. Each rule method gets a batch of event arguments and handles them in turn,
 * using one new controller per call. Updates compare the OID of the feature as passed in with the
 * OID of the same FID re-read from its feature class, so a changed OID rewrites the existing entry
 * instead of adding a Modified one. Deletes fetch the feature by FID and skip FIDs that no longer
 * resolve.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Sync.Database;
using BELDERIX.IM.Data.Transfer.Sync.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;

namespace BELDERIX.IM.Data.Transfer.Sync.ObjectRules
{
    public class SyncFeatureRules : FeatureRulePlugIn
    {
        #region Feature rule events definitions
        /// <summary>
        /// These defaults match the names in the rule attributes below, which hold their own
        /// literal copies, so setting a property does not rename a registered rule.
        /// </summary>
        public static string BeforeInsert { get; set; } = "GB_OI_DataSync_BI";
        public static string BeforeUpdate { get; set; } = "GB_OI_DataSync_BU";
        public static string BeforeDelete { get; set; } = "GB_OI_DataSync_BD";
        #endregion
        public sealed override bool LicenseAvailable()
        {
            var currentAssembly = GetType().Assembly;
            var productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, product?.Title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Registered under id 77, like the other two rules, for the BeforeInsert event.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(77, "GB_OI_DataSync_BI",
            "FeatureRulesDescriptionDataSyncBI", RuleTriggerEvent.BeforeInsert, "18.2.0")]
        public void GB_OI_DataSync_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // One controller serves the whole batch.
            var syncController = new SyncTableController();
            foreach (var featureEventArgs in eventArgs)
            {
                // New features are recorded as Added entries, not as Modified.
                syncController.InsertEntry(featureEventArgs.Feature.FeatureClass.Connection, featureEventArgs.Feature, TransferObjectType.Added);
            }
        }

        [BeforeInsertUpdateFeatureRuleDef(77, "GB_OI_DataSync_BU",
            "FeatureRulesDescriptionDataSyncBU", RuleTriggerEvent.BeforeUpdate, "18.2.0")]
        public void GB_OI_DataSync_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            var syncController = new SyncTableController();
            foreach (var featureEventArgs in eventArgs)
            {
                // The OID is captured from the feature as it arrived, before the re-read below.
                var oldOID = featureEventArgs.Feature.GetOID();
                //featureEventArgs.Feature could be outdated at time of execution by underlying database Trigger 
                var freshFeature = featureEventArgs.Feature.FeatureClass.GetFeature(featureEventArgs.Feature.FID);

                // If the passed feature carries OID A and the re-read one carries B, the entry for
                // A is updated to B and no Modified entry is added. Equal OIDs fall through to a
                // plain Modified entry built from the fresh feature.
                if (oldOID != freshFeature.GetOID())
                    syncController.UpdateEntryWithChangedOid(featureEventArgs.Feature.FeatureClass.Connection, freshFeature, oldOID);
                else
                    syncController.InsertEntry(featureEventArgs.Feature.FeatureClass.Connection, freshFeature, TransferObjectType.Modified);
            }
        }

        [BeforeDeleteFeatureRuleDef(77, "GB_OI_DataSync_BD", "FeatureRulesDescriptionDataSyncBD", "18.2.0")]
        public void GB_OI_DataSync_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
        {
            var syncController = new SyncTableController();
            foreach (var fidEventArgs in eventArgs)
            {
                // The event carries only the feature class and FID, so the feature is fetched to
                // record it; a null result means nothing is written for that FID.
                var feature = fidEventArgs.FeatureClass.GetFeature(fidEventArgs.FID);
                if (feature != null)
                {
                    syncController.InsertEntry(feature.FeatureClass.Connection, feature, TransferObjectType.Deleted);
                }
            }
        }
    }
}
