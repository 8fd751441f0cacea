/*
 * Stamps the current local time into DATE_CREATION on each feature about to be inserted, when the
 * document's date-saving settings allow it. LicenseAvailable resolves the product title from the
 * assembly's product attribute and checks the licence silently. The handler loads
 * DateSavingSettings from the connection's document on first use, then decides whether to act.
 * Features without the column are left unchanged and only logged.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Controlcable.Controllers;

namespace BELDERIX.IM.CH.Controlcable.ObjectRules
{
    public sealed class DateCreationFeatureRule : FeatureRulePlugIn
    {
        private readonly log4net.ILog logger;
        /// <summary>
        /// Both date rules take this from DateSavingSettings.Instance; it is loaded lazily in the
        /// handler, not here.
        /// </summary>
        private DateSavingSettings dateSavingSettings = DateSavingSettings.Instance;

        #region Ctor
        public DateCreationFeatureRule()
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

        // Set creation date // ONLY when value is saved (Background process)
        [BeforeInsertUpdateFeatureRuleDef(77, "GB_Insert_DateCreation_BI", "FRDescriptionDateCreationBI",
        RuleTriggerEvent.BeforeInsert, "23.00.01")]
        public void GB_Insert_DateCreation_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Load settings from the document
            if (!dateSavingSettings.IsLoaded)
            {
                // Loaded only while IsLoaded is false; after that the loaded values are reused and
                // the document is not reread by this rule.
                dateSavingSettings.LoadSetting(this.Connection.GetDocument());
            }
            // Parses as (!enabled) == true, so the handler returns, leaving every feature
            // unchanged, when creation auto-set is off.
            if (!dateSavingSettings.DateCreationAutoSetEnabled == true)
            {
                return;
            }

            foreach (var e in eventArgs)
            {
                var Feature = e.Feature;

                if (e.Feature.Attributes.Contains("DATE_CREATION"))
                {
                    // DateTime.Now is read once per feature, so features in one batch can get
                    // slightly different local times.
                    Feature.Attributes["DATE_CREATION"].Value = DateTime.Now;
                }
                else
                {
                    // A missing column only logs a warning naming document and feature class; the
                    // event is not cancelled, so the insert goes ahead without a creation date.
                    logger.WarnFormat("DATE_CREATION field missing [{0}.{1}]", this.Connection.DocumentName, Feature.FeatureClass.Name);
                }
            }
        }
    }
}
