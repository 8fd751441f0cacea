using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    /// <summary>
    /// FeaturesWriter for VSA_KEK_2020_LV95KEKUntersuchung
    /// </summary>
    internal class FeaturesWriterUntersuchung : FeaturesWriter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal FeaturesWriterUntersuchung() : base(new VSA_KEK_2020_LV95KEKUntersuchung(), 4) { }

        /// <summary>
        /// Overrides the method as the foreign key for Haltung, Normschachtschaden etc. must be used and the features cache must be filled at first.
        /// </summary>
        /// <param name="objectToFeature">XTF object</param>
        /// <param name="importData">import data</param>
        /// <returns>Feature</returns>
        protected override Feature GetFeature(IObjectToFeature objectToFeature, ImportData importData)
        {
            // The base conversion fills the ordinary attributes; the contact references below are
            // resolved afterwards.
            Feature feature = objectToFeature.GetFeature(importData.Connection, importData.Logger);
            // Every written feature is tagged with the id of the current import run.
            feature.Attributes[VSA_KEK_2020_LV95KEKUntersuchung.FAttribute.FID_MA_IMPORT.ToString()].Value = importData.FidImport;
            // The model is read dynamically so the reference properties of this concrete model
            // type can be reached through the interface.
            dynamic model = objectToFeature;

            // The VSA_KEK_2020_LV95KEKUntersuchung.Ausfuehrende_FirmaRef and VSA_KEK_2020_LV95KEKUntersuchung.DatenherrRef must be used, these are the foreign keys to ../../ADK-IO/Firma/@TID and ../../ADK-IO/Firma/@TID (see ERD).
            VSA_KEK_2020_LV95KEKUntersuchungAusfuehrende_FirmaRef ausfuehrendeFirmaRef = model.Ausfuehrende_FirmaRef;
            // Both references point to company objects, so both are resolved through the contact
            // reader.
            VSA_KEK_2020_LV95KEKUntersuchungDatenherrRef datenherrRef = model.DatenherrRef;

            // A single attribute has to be filled manually (FID_CONTACT_EXECUTIVE)
            if (!string.IsNullOrEmpty(ausfuehrendeFirmaRef?.REF))
            {
                // The executing company is resolved to a contact feature id; the result is written
                // even if the reader returns nothing.
                var dependency = FeaturesDependencyReaderContact.GetInstance().GetDependency(importData, ausfuehrendeFirmaRef.REF);
                feature.Attributes[VSA_KEK_2020_LV95KEKUntersuchung.FAttribute.FID_CONTACT_EXECUTIVE.ToString()].Value = dependency;
            }

            // A single attribute has to be filled manually (FID_CONTACT_DATA_OWNER)
            if (!string.IsNullOrEmpty(datenherrRef?.REF))
            {
                // The data owner is resolved the same way; a missing or empty reference leaves
                // FID_CONTACT_DATA_OWNER unset.
                var dependency = FeaturesDependencyReaderContact.GetInstance().GetDependency(importData, datenherrRef.REF);
                feature.Attributes[VSA_KEK_2020_LV95KEKUntersuchung.FAttribute.FID_CONTACT_DATA_OWNER.ToString()].Value = dependency;
            }

            // Damage writers look this inspection up by its TID later on, so it has to be written
            // before them.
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
            return CheckAttributes<VSA_KEK_2020_LV95KEKUntersuchung.FAttribute>(connection, logger);
        }
    }
}
