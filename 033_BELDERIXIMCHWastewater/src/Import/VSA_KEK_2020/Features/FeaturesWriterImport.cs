/*
 * Writes the single import record that the other writers link to. Each call inserts one feature
 * holding the current time, the connected user's name, the import narrative and a newly generated
 * INTERLIS OID, then stores its FID in importData.FidImport. The returned map has one entry, from
 * that OID to the new FID. GetNewOid reads the OID type and prefix from the document settings and
 * falls back to an empty string with a warning when any step fails.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;

using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
    internal class FeaturesWriterImport : FeaturesWriter
    {
        internal FeaturesWriterImport()
            : base(new VSA_KEK_2020_LV95KEKImport(), 1)
        {
        }

        /// <summary>
        /// Builds the record directly from importData instead of converting parsed objects.
        /// </summary>
        internal override Dictionary<string, long> InsertOrUpdateFeatures(ImportData importData)
        {
            var featureClassImport = importData.Connection.FeatureClasses[EmptyObjectToFeature.ObjectClassName];
            var featureImport = featureClassImport.CreateFeature();
            // The OID is generated before the insert. On failure it is an empty string, which then
            // goes into ILI2_OID and also becomes the key of the returned map.
            var newOid = GetNewOid(importData);
            featureImport.Attributes[VSA_KEK_2020_LV95KEKImport.FAttribute.DATE_IMPORT.ToString()].Value = DateTime.Now;
            featureImport.Attributes[VSA_KEK_2020_LV95KEKImport.FAttribute.IMPORTUSER.ToString()].Value = importData.Connection.TBSysConnection.SelectedUser.Name;
            featureImport.Attributes[VSA_KEK_2020_LV95KEKImport.FAttribute.NARRATIVE.ToString()].Value = importData.ImportNarrative;
            featureImport.Attributes[VSA_KEK_2020_LV95KEKImport.FAttribute.ILI2_OID.ToString()].Value = newOid;
            featureClassImport.InsertFeature(ref featureImport);
            // Later writers copy this value into FID_MA_IMPORT, so this method has to run before
            // them.
            importData.FidImport = featureImport.FID;
            // Logged with the fixed arguments 1 and 0, because every call writes exactly one
            // record.
            importData.Logger.WriteInformation(string.Format(Resources.VSAKEKImport_LogFeatureClassSummary, EmptyObjectToFeature.ObjectClassName, 1, 0));

            return new Dictionary<string, long>()
            {
                {newOid, featureImport.FID}
            };
        }

        private string GetNewOid(ImportData importData)
        {
            // The three failure paths below share one warning and return an empty string rather
            // than throwing, so the import record is still inserted.
            if (!new Ili2OidChecker().GetAndCheckOidTypeAndPrefix(importData.Document.Settings, out OidType oidType, out string oidPrefix))
            {
                importData.Logger.WriteWarning(Resources.VSAKEKImport_LogCouldNotCreateOid);
                return string.Empty;
            }

            // Type NONE together with a null or empty prefix also counts as failure.
            if (oidType == OidType.NONE && string.IsNullOrEmpty(oidPrefix))
            {
                importData.Logger.WriteWarning(Resources.VSAKEKImport_LogCouldNotCreateOid);
                return string.Empty;
            }

            if (!new OIDController().CreateOID(oidType, oidPrefix, out string oid))
            {
                importData.Logger.WriteWarning(Resources.VSAKEKImport_LogCouldNotCreateOid);
                return string.Empty;
            }

            return oid;
        }

        protected override bool CheckAttributes(TBConnection connection, ILogger logger)
        {
            return CheckAttributes<VSA_KEK_2020_LV95KEKImport.FAttribute>(connection, logger);
        }
    }
}
