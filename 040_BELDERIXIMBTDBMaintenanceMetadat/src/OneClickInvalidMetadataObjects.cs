/*
 * Finds metadata-object rows whose FID_FEATURE link is null or names a feature that the
 * connection's feature classes do not return. Each such row is reported with its linked
 * metadata-info FID and that record's NAME_NUMBER, and the row's own FID is stored. Fix then
 * deletes the stored rows, so Analyze must run before Fix on the same instance. The check is
 * offered only when a product license activates.
 */
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.BT.DBMaintenance.Metadata.Properties;
using BELDERIX.IM.Metadata.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.BT.DBMaintenance.Metadata.OneClickMaintenance
{
    public class OneClickInvalidMetadataObjects : DatabaseCheck, IFixable
    {
        public override string Title => Resources.OneClickMetadataRelationsCheck_Title;

        public override string Description => Resources.OneClickMetadataRelationsCheck_Caption;

        /// <summary>
        /// FIDs of the metadata-object rows that Analyze flagged; Fix deletes them and reports
        /// their count.
        /// </summary>
        private List<long> invalidMetadataObjects = new List<long>();

        public int? FixedIssues { get; set; }

        public sealed override bool IsSupported
        {
            get
            {
                var assembly = GetType().Assembly;
                var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
                var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
                
                // Because && short-circuits, base.IsSupported is only consulted after license
                // activation for the assembly's product title succeeds.
                return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false) && base.IsSupported;
            }
        }

        public OneClickInvalidMetadataObjects()
        {
            // The column order matches the value order of each Result added in Analyze: object
            // link, metadata FID, name.
            ResultsTitle = new[] { "FID-Objekt", "FID-Metadata", "Metadata Name/Nummer" };
        }

        public override void Analyze(IStatusDisplay statusDisplay)
        {
            var metadataController = new MetadataController(Connection);
            var featureList = metadataController.GetMetadataObjectFeatures();
            // Indexing metadata records by FID lets each row's name be looked up without another
            // query; ToDictionary throws if two records share a FID.
            var metadataByFid = metadataController.GetMetadataFeatures(false).ToDictionary(elem => elem.FID, elem => elem);

            statusDisplay.Maximum = featureList.Count();
            statusDisplay.Status = Resources.OneClickMetadataRelations_Status;

            IEnumerable<long> linkedFids = featureList.Where(elem => !elem.Attributes["FID_FEATURE"].IsDBNull)
                                                  .Select(elem => elem.Attributes["FID_FEATURE"].ValueLong);

            // FIDs of linked features that actually exist; a row is invalid when its link is null
            // or missing from this set.
            IEnumerable<long> fids = Connection.FeatureClasses.GetFeatures(linkedFids, false).Select(elem => elem.FID);

            foreach (var feature in featureList)
            {
                // For example, a row with FID_FEATURE 500 is flagged when no feature 500 comes
                // back from the lookup above.
                if (feature.Attributes["FID_FEATURE"].IsDBNull || !fids.Contains(feature.Attributes["FID_FEATURE"].ValueLong))
                {
                    var editGisFid = feature.Attributes["FID_FEATURE"].ValueString;

                    // Both stay empty when the row has no FID_METADATA_INFO; only the name stays
                    // empty when that FID has no metadata record.
                    string dbFid = String.Empty;
                    string name = String.Empty;
                    if (!feature.Attributes["FID_METADATA_INFO"].IsDBNull)
                    {
                        long metadataInfoFid = feature.Attributes["FID_METADATA_INFO"].ValueLong;
                        dbFid = metadataInfoFid.ToString();
                        if (metadataByFid.ContainsKey(metadataInfoFid))
                        {
                            name = metadataByFid[metadataInfoFid].Attributes["NAME_NUMBER"].ValueString;
                        }
                    }

                    Results.Add(new Result(Error.MetadataObjectMissing, new object[] { editGisFid, dbFid, name }));
                    invalidMetadataObjects.Add(feature.FID);
                }
                statusDisplay.PerformStep();
            }
        }

        public void Fix(IStatusDisplay statusDisplay)
        {
            // Deletion is a single batched call, so progress has one step.
            statusDisplay.Maximum = 1;
            statusDisplay.Status = Resources.OneClickMetadataRelations_Fix;

            new MetadataController(Connection).DeleteMetadataObjectFeatures(invalidMetadataObjects);

            statusDisplay.PerformStep();

            // Counts the FIDs handed to the delete call; the count does not come from any check of
            // deleted rows.
            FixedIssues = invalidMetadataObjects.Count;
        }

        public enum Error
        {
            [LRKeyDescription(nameof(Resources.OneClickMetadataRelations_Error_ObjectMissing))]
            MetadataObjectMissing
        }
    }
}
