using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    /// <summary>
    /// FeaturesWriter for VSA_KEK_2020_LV95KEKNormschachtschaden
    /// </summary>
    internal class FeaturesWriterNormschachtschaden : FeaturesWriter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal FeaturesWriterNormschachtschaden() : base(new VSA_KEK_2020_LV95KEKNormschachtschaden(), 6) { }

        /// <summary>
        /// Overrides the method as the foreign key for Untersuchung must be used and the features cache must be filled at first.
        /// </summary>
        /// <param name="objectToFeature">XTF object</param>
        /// <param name="importData">import data</param>
        /// <returns>Feature</returns>
        protected override Feature GetFeature(IObjectToFeature objectToFeature, ImportData importData)
        {
            // The base conversion fills the ordinary attributes; the reference attributes below
            // are set afterwards because they depend on features already written in this run.
            Feature feature = objectToFeature.GetFeature(importData.Connection, importData.Logger);
            // Every written feature is tagged with the id of the current import run.
            feature.Attributes[VSA_KEK_2020_LV95KEKNormschachtschaden.FAttribute.FID_MA_IMPORT.ToString()].Value = importData.FidImport;
            // The model is read dynamically so the reference properties of this concrete model
            // type can be reached through the interface.
            dynamic model = objectToFeature;

            // The VSA_KEK_2020_LV95KEKNormschachtschaden.UntersuchungRef must be used, this is the foreign key to ../../Untersuchung/@TID (see ERD).
            VSA_KEK_2020_LV95KEKNormschachtschadenUntersuchungRef untersuchungRef = model.UntersuchungRef;
            VSA_KEK_2020_LV95KEKNormschachtschadenDatenherrRef contactRef = model.DatenherrRef;

            // A single attribute has to be filled manually (FID_MAINTENANCE)
            if (!string.IsNullOrEmpty(untersuchungRef?.REF))
            {
                // The referenced inspection is looked up only in the features imported so far, so
                // the inspection writer has to run before this one; an unknown reference leaves
                // FID_MAINTENANCE unset without a log entry.
                if (importData.ImportedFeatures.ContainsKey(untersuchungRef.REF))
                {
                    feature.Attributes[VSA_KEK_2020_LV95KEKNormschachtschaden.FAttribute.FID_MAINTENANCE.ToString()].Value = importData.ImportedFeatures[untersuchungRef.REF];
                }
            }

            // A single attribute has to be filled manually (FID_CONTACT_DATA_OWNER)
            if (!string.IsNullOrEmpty(contactRef?.REF))
            {
                // The contact is resolved through a shared reader instance; whatever it returns,
                // including null, is written as the data owner.
                var dependency = FeaturesDependencyReaderContact.GetInstance().GetDependency(importData, contactRef.REF);
                feature.Attributes[VSA_KEK_2020_LV95KEKNormschachtschaden.FAttribute.FID_CONTACT_DATA_OWNER.ToString()].Value = dependency;
            }

            // Empty or missing references leave their attributes at the values the base conversion
            // produced.
            return feature;
        }

        /// <summary>
        /// Overrides the method for the generated atttributes as only a subset for the NAME attribute must be used for comparing.
        /// </summary>
        /// <param name="connection">TBConnection</param>
        /// <param name="logger">ILogger</param>
        /// <returns>Result</returns>
        protected override bool CheckAttributes(TBConnection connection, ILogger logger)
        {
            // Only the attributes declared in this model's FAttribute enum take part in the check.
            return CheckAttributes<VSA_KEK_2020_LV95KEKNormschachtschaden.FAttribute>(connection, logger);
        }
    }
}
