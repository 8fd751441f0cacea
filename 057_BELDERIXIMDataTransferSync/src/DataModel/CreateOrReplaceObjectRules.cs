using System;
using System.Linq;
using System.Windows.Forms;
using log4net;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.Data.Transfer.Core.Settings;
using BELDERIX.IM.Data.Transfer.Sync.ObjectRules;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.Data.Transfer.Sync.DataModel
{
    /// <summary>
    /// Adds the sync feature rules to the feature classes of an EdDb document
    /// </summary>
    internal static class CreateOrReplaceObjectRules
    {
        /// <summary>
        /// Adds the sync rules to all feature classes, if the document is an EdDb and not a system connection
        /// </summary>
        /// <param name="updateHelper">updatehelper instance with the TBConnection of the document</param>
        internal static void CreateRules(DocumentStructure updateHelper)
        {
            // A null helper throws. Every later failure is logged and shown in a message box and
            // is not passed on to the caller.
            if (updateHelper == null)
                throw new ArgumentNullException(nameof(updateHelper));

            try
            {
                var tBConnection = updateHelper.TBConnection;
                // A system connection has no feature classes of a model, so it is skipped before
                // its type is looked up.
                if(tBConnection.GetConnectionType() == Core.Enums.ConnectionType.SystemConnection)
                {
                    return;
                }
                if (ConnectionTypeSettingsController.GetConnectionType(tBConnection) == Core.Enums.IndustryModelType.EdDb)
                {
                    tBConnection.FeatureClasses.ForEach(featureClass =>
                    {
                        AddSyncRules(updateHelper, featureClass);
                    });
                }
            }
            catch(Exception ex)
            {
                var l = LogManager.GetLogger(typeof(CreateOrReplaceObjectRules));
                l.Error(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds all rules required for the Sync of Master and Slave- IndustryModels
        /// </summary>
        /// <param name="updateHelper">UpdateHelper of the document</param>
        /// <param name="featureClass">FeatureClass that gets the rules</param>
        private static void AddSyncRules(DocumentStructure updateHelper, FeatureClass featureClass)
        {
            // alle schon vorhandenen RulesBases eines Features
            var rules = featureClass.RuleBases
                .Select(item => item.RuleDef.Name);

            // Die SyncRules einfügen, wenn diese nicht schon in den vorhanden Rules auftauchen
            if (!rules.Contains(SyncFeatureRules.BeforeInsert))
                updateHelper.AddFeatureRule(
                    new BeforeInsertUpdateFeatureRuleDelegate(new SyncFeatureRules().GB_OI_DataSync_BI),
                    featureClass);
            if (!rules.Contains(SyncFeatureRules.BeforeUpdate))
                updateHelper.AddFeatureRule(
                    new BeforeInsertUpdateFeatureRuleDelegate(new SyncFeatureRules().GB_OI_DataSync_BU),
                    featureClass);
            if (!rules.Contains(SyncFeatureRules.BeforeDelete))
                updateHelper.AddFeatureRule(
                    new BeforeDeleteFeatureRuleDelegate(new SyncFeatureRules().GB_OI_DataSync_BD), featureClass);
        }
    }
}
