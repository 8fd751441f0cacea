/*
 * Converts one parsed data carrier object into a feature and stamps it with the current import
 * record's FID. When DatenherrRef carries a non-empty REF, it also sets FID_CONTACT_DATA_OWNER
 * from the FeaturesDependencyReaderContact singleton. CheckAttributes checks the attribute enum
 * against the connection.
 */
using Autodesk.Map.IM.Data;

using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    internal class FeaturesWriterDatentraeger : FeaturesWriter
    {
        internal FeaturesWriterDatentraeger()
            : base(new VSA_KEK_2020_LV95KEKDatentraeger(), 2)
        {
        }

        protected override Feature GetFeature(IObjectToFeature objectToFeature, ImportData importData)
        {
            var feature = objectToFeature.GetFeature(importData.Connection, importData.Logger);
            // Relies on importData.FidImport, which FeaturesWriterImport.InsertOrUpdateFeatures
            // sets, so that writer must have run first.
            feature.Attributes[VSA_KEK_2020_LV95KEKDatentraeger.FAttribute.FID_MA_IMPORT.ToString()].Value = importData.FidImport;

            // The reference property is not part of IObjectToFeature, so it is read through
            // runtime binding; an object without it throws at run time.
            dynamic datentraeger = objectToFeature;
            VSA_KEK_2020_LV95KEKDatentraegerDatenherrRef contactRef = datentraeger.DatenherrRef;
            // A null reference or an empty REF leaves the owner link as GetFeature set it.
            if (contactRef is not null && !string.IsNullOrEmpty(contactRef.REF))
            {
                var ownerDependency = FeaturesDependencyReaderContact.GetInstance().GetDependency(importData, contactRef.REF);
                feature.Attributes[VSA_KEK_2020_LV95KEKDatentraeger.FAttribute.FID_CONTACT_DATA_OWNER.ToString()].Value = ownerDependency;
            }
            return feature;
        }

        protected override bool CheckAttributes(TBConnection connection, ILogger logger)
        {
            return CheckAttributes<VSA_KEK_2020_LV95KEKDatentraeger.FAttribute>(connection, logger);
        }
    }
}
