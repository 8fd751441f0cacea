/*
 * Stamps the current local time on each feature before it is inserted or updated, if the shared
 * date-saving settings enable modification dates. The settings load from the connection's document
 * on the first call that finds them unloaded. The target attribute is DATE_MODIFICATION, or
 * DATE_CHANGED when that is absent. A feature with neither is left unchanged, and a warning is
 * logged.
 */
using System;
using System.Linq;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

using log4net;

using Autodesk.Map.IM.Data;

using Autodesk.Map.IM.Forms;

using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Events;

using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.CH.Casing.Properties;
using System.Reflection;


namespace BELDERIX.IM.CH.Casing.ObjectRules
{
    public sealed class DateModificationFeatureRule : FeatureRulePlugIn
    {
      
        /// <summary>
        /// Logger named after the runtime type and used only for missing-attribute warnings.
        /// </summary>
        private readonly ILog logger;

        public DateModificationFeatureRule()
        {
            logger = LogManager.GetLogger(this.GetType());
        }

        /// <summary>
        /// Settings object fetched by the settings theme resource; its modification flag gates the
        /// whole rule.
        /// </summary>
        private DateSavingSettings dateSavingSettings = DateSavingSettings.GetInstance(Resources.genSettingsThema);

		public sealed override bool LicenseAvailable()
		{

			Assembly assembly = GetType().Assembly;
			string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
			bool v = false;
			v = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
			return v;
		}

		/// <summary>
		/// Registered under rule code 78. The combined trigger flags let one method serve both the
		/// insert and the update events.
		/// </summary>
		[BeforeInsertUpdateFeatureRuleDef(definitionCode: 78,
                              title: "GB_Insert_DateModified_BIBU",
                              description: "FRDescriptionDateModificationBIBU",
                              triggerEvent: RuleTriggerEvent.BeforeInsert | RuleTriggerEvent.BeforeUpdate,
                              softwareVersion: "23.00.01")]
        public void GB_Insert_DateModified_BIBU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            if (!dateSavingSettings.HasLoadedSettings)
            {
                dateSavingSettings.LoadSetting(Connection.GetDocument());
            }

            // With the option off, the method returns before touching any feature.
            if (!dateSavingSettings.DateModificationAutoSetEnabled)
            {
                return;
            }

            foreach (FeatureCancelEventArgs e in eventArgs)
            {
                Feature f = e.Feature;
                // DATE_MODIFICATION takes precedence: a feature carrying both attributes gets only
                // DATE_MODIFICATION set, and DATE_CHANGED keeps its old value.
                if (e.Feature.Attributes.Contains("DATE_MODIFICATION"))
                {
                    f.Attributes["DATE_MODIFICATION"].Value = DateTime.Now;
                }
                else if (e.Feature.Attributes.Contains("DATE_CHANGED"))
                {
                    f.Attributes["DATE_CHANGED"].Value = DateTime.Now;
                }
                else
                {
                    logger.WarnFormat("DATE_MODIFICATION/DATE_CHANGED field missing [{0}.{1}]", Connection.DocumentName, f.FeatureClass.Name);
                }
            }
        }
    }
}
