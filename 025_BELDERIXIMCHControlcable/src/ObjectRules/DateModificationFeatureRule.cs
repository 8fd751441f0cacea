/*
 * Stamps the current local time into a modification-date column on each feature about to be
 * inserted or updated, when the document's date-saving settings allow it. It follows the same path
 * as the creation rule: a silent licence check, lazy loading of DateSavingSettings from the
 * connection's document, then one pass over the event batch. Each feature gets DATE_MODIFICATION
 * if it has that column, otherwise DATE_CHANGED, and a logged warning if it has neither.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using System.Windows.Forms;
using BELDERIX.IM.CH.Controlcable.Controllers;

namespace BELDERIX.IM.CH.Controlcable.ObjectRules
{
    public sealed class DateModificationFeatureRule : FeatureRulePlugIn
    {
        private readonly log4net.ILog logger;
        private DateSavingSettings dateSavingSettings = DateSavingSettings.Instance;

        #region Ctor
        public DateModificationFeatureRule()
        {
            logger = log4net.LogManager.GetLogger(GetType());
        }
        #endregion

        #region Overrides
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(
                   assembly: assembly,
                   translatedProductName: productTitle,
                   translatedFunctionName: Properties.Resources.genModulName,
                   showMessageOnNotLicensed: false,
                   quitOnNotLicensed: false
                );
        }
        #endregion

        // Set modification date // ONLY when value is saved (Background process)
        [BeforeInsertUpdateFeatureRuleDef(78, "GB_Insert_DateModified_BIBU", "FRDescriptionDateModificationBIBU",
        RuleTriggerEvent.BeforeUpdate | RuleTriggerEvent.BeforeInsert, "23.00.01")]
        public void GB_Insert_DateModified_BIBU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Load settings from the document
            if (!dateSavingSettings.IsLoaded)
            {
                // Skipped once IsLoaded is true; the values loaded then stay in use for later
                // saves.
                dateSavingSettings.LoadSetting(this.Connection.GetDocument());
            }

            // Same precedence as the creation rule: (!enabled) == true, so a disabled setting
            // returns before any feature is touched.
            if (!dateSavingSettings.DateModificationAutoSetEnabled == true)
            {
                return;
            }

            foreach (var e in eventArgs)
            {
                var Feature = e.Feature;

                // Order matters: DATE_MODIFICATION wins, and DATE_CHANGED is written only when it
                // is absent, so a feature with both columns gets only DATE_MODIFICATION set.
                if (e.Feature.Attributes.Contains("DATE_MODIFICATION"))
                {
                    // Because the trigger flags combine BeforeInsert and BeforeUpdate, a new
                    // feature also gets a modification date at insert time, read from DateTime.Now
                    // per feature.
                    Feature.Attributes["DATE_MODIFICATION"].Value = DateTime.Now;
                }
                else if (e.Feature.Attributes.Contains("DATE_CHANGED"))
                {
                    Feature.Attributes["DATE_CHANGED"].Value = DateTime.Now;
                }
                else
                {
                    // Neither column present: only a warning is logged; the save is not cancelled
                    // and no date is written.
                    logger.WarnFormat("DATE_MODIFICATION/DATE_CHANGED field missing [{0}.{1}]", this.Connection.DocumentName, Feature.FeatureClass.Name);
                }
            }
        }
    }
}
