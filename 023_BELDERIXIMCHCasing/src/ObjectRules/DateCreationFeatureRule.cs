/*
 * Stamps the current local time into DATE_CREATION on each feature about to be inserted, if the
 * shared date-saving settings enable it. The settings load from the connection's document on the
 * first call that finds them unloaded. A feature lacking the attribute is left unchanged, and a
 * warning names its document and feature class.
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
    public sealed class DateCreationFeatureRule : FeatureRulePlugIn
    {
    
        /// <summary>
        /// Logger named after the runtime type and used only for missing-attribute warnings.
        /// </summary>
        private readonly ILog logger;

        public DateCreationFeatureRule()
        {
            logger = LogManager.GetLogger(this.GetType());
        }

        /// <summary>
        /// Settings object fetched by the settings theme resource; its loaded state and its
        /// creation flag decide whether the rule acts.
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

		[BeforeInsertUpdateFeatureRuleDef(definitionCode: 77,
                              title: "GB_Insert_DateCreation_BI",
                              description: "FRDescriptionDateCreationBI",
                              triggerEvent: RuleTriggerEvent.BeforeInsert,
                              softwareVersion: "23.00.01")]
        public void GB_Insert_DateCreation_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Settings load here only when they are not yet loaded, using the document of the
            // connection the rule runs on.
            if (!dateSavingSettings.HasLoadedSettings)
            {
                dateSavingSettings.LoadSetting(Connection.GetDocument());
            }

            // With the option off, the method returns before touching any feature in the batch.
            if (!dateSavingSettings.DateCreationAutoSetEnabled)
            {
                return;
            }

            foreach (FeatureCancelEventArgs e in eventArgs)
            {
                Feature f = e.Feature;
                // Each feature is checked on its own, so a class without the field does not stop
                // the other features from being stamped.
                if (e.Feature.Attributes.Contains("DATE_CREATION"))
                {
                    f.Attributes["DATE_CREATION"].Value = DateTime.Now;
                }
                else
                {
                    logger.WarnFormat("DATE_CREATION field missing [{0}.{1}]", Connection.DocumentName, f.FeatureClass.Name);
                }
            }
        }
    }
}
