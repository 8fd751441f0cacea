/*
 * Converts one parsed file object into a feature and stamps it with the FID of the current import
 * record. It then fills two optional links: FID_DATA_DEVICE from importData.ImportedFeatures
 * through DatentraegerRef, and FID_CONTACT_DATA_OWNER through the FeaturesDependencyReaderContact
 * singleton. CheckAttributes checks the attribute enum against the connection.
 */
using Autodesk.Map.IM.Data;

using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    internal class FeaturesWriterDatei : FeaturesWriter
    {
        internal FeaturesWriterDatei()
            : base(new VSA_KEK_2020_LV95KEKDatei(), 3)
        {
        }

        protected override Feature GetFeature(IObjectToFeature objectToFeature, ImportData importData)
        {
            var feature = objectToFeature.GetFeature(importData.Connection, importData.Logger);
            // FidImport is set by FeaturesWriterImport.InsertOrUpdateFeatures, so that writer must
            // run before this one or the link takes whatever FidImport held before.
            feature.Attributes[VSA_KEK_2020_LV95KEKDatei.FAttribute.FID_MA_IMPORT.ToString()].Value = importData.FidImport;

            // IObjectToFeature does not expose the reference properties, so they are read through
            // runtime binding; an object without them throws at run time.
            dynamic datei = objectToFeature;
            VSA_KEK_2020_LV95KEKDateiDatentraegerRef deviceRef = datei.DatentraegerRef;
            VSA_KEK_2020_LV95KEKDateiDatenherrRef contactRef = datei.DatenherrRef;
            // A null reference, an empty REF or a REF that is not yet a key in ImportedFeatures
            // leaves FID_DATA_DEVICE as GetFeature set it, with no warning.
            if (deviceRef is not null && !string.IsNullOrEmpty(deviceRef.REF) && importData.ImportedFeatures.ContainsKey(deviceRef.REF))
                feature.Attributes[VSA_KEK_2020_LV95KEKDatei.FAttribute.FID_DATA_DEVICE.ToString()].Value = importData.ImportedFeatures[deviceRef.REF];
            // Unlike the device link, the contact REF is not checked against ImportedFeatures; the
            // value GetDependency returns is written as it is.
            if (contactRef is not null && !string.IsNullOrEmpty(contactRef.REF))
            {
                var ownerDependency = FeaturesDependencyReaderContact.GetInstance().GetDependency(importData, contactRef.REF);
                feature.Attributes[VSA_KEK_2020_LV95KEKDatei.FAttribute.FID_CONTACT_DATA_OWNER.ToString()].Value = ownerDependency;
            }
            return feature;
        }

        protected override bool CheckAttributes(TBConnection connection, ILogger logger)
        {
            return CheckAttributes<VSA_KEK_2020_LV95KEKDatei.FAttribute>(connection, logger);
        }
    }
}
