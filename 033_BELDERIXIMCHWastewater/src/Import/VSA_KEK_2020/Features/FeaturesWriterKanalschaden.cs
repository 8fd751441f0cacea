/*
 * Converts one parsed damage object into a feature and stamps it with the current import record's
 * FID. It then fills two optional links: FID_MAINTENANCE from importData.ImportedFeatures through
 * UntersuchungRef, and FID_CONTACT_DATA_OWNER through the FeaturesDependencyReaderContact
 * singleton. CheckAttributes checks the attribute enum against the connection.
 */
using Autodesk.Map.IM.Data;

using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    internal class FeaturesWriterKanalschaden : FeaturesWriter
    {
        internal FeaturesWriterKanalschaden()
            : base(new VSA_KEK_2020_LV95KEKKanalschaden(), 5)
        {
        }

        protected override Feature GetFeature(IObjectToFeature objectToFeature, ImportData importData)
        {
            var feature = objectToFeature.GetFeature(importData.Connection, importData.Logger);
            // importData.FidImport comes from FeaturesWriterImport.InsertOrUpdateFeatures, so that
            // writer must run first.
            feature.Attributes[VSA_KEK_2020_LV95KEKKanalschaden.FAttribute.FID_MA_IMPORT.ToString()].Value = importData.FidImport;

            // The reference properties are not on IObjectToFeature, so they are read through
            // runtime binding; an object without them throws at run time.
            dynamic schaden = objectToFeature;
            VSA_KEK_2020_LV95KEKKanalschadenUntersuchungRef maintenanceRef = schaden.UntersuchungRef;
            VSA_KEK_2020_LV95KEKKanalschadenDatenherrRef contactRef = schaden.DatenherrRef;
            // The maintenance link is set only when the REF is already a key in ImportedFeatures.
            // Otherwise it stays as GetFeature left it, with no warning.
            if (maintenanceRef is not null && !string.IsNullOrEmpty(maintenanceRef.REF) && importData.ImportedFeatures.ContainsKey(maintenanceRef.REF))
                feature.Attributes[VSA_KEK_2020_LV95KEKKanalschaden.FAttribute.FID_MAINTENANCE.ToString()].Value = importData.ImportedFeatures[maintenanceRef.REF];
            // The contact REF is not checked against ImportedFeatures; whatever GetDependency
            // returns is written.
            if (contactRef is not null && !string.IsNullOrEmpty(contactRef.REF))
            {
                var ownerDependency = FeaturesDependencyReaderContact.GetInstance().GetDependency(importData, contactRef.REF);
                feature.Attributes[VSA_KEK_2020_LV95KEKKanalschaden.FAttribute.FID_CONTACT_DATA_OWNER.ToString()].Value = ownerDependency;
            }
            return feature;
        }

        protected override bool CheckAttributes(TBConnection connection, ILogger logger)
        {
            return CheckAttributes<VSA_KEK_2020_LV95KEKKanalschaden.FAttribute>(connection, logger);
        }
    }
}
