/*
 * Fills USER_FLAG_MODEL on inserted features with the same helper as the USER_FLAG rule. Warnings
 * for features that lack the attribute are logged under this class.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public sealed class UserFlagModuleFeatureRule : FeatureRulePlugIn
    {
        private readonly ILog logger;

        public UserFlagModuleFeatureRule()
        {
            this.logger = LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// This is the same check as the other rules: the product comes from this assembly's
        /// AssemblyProductAttribute, the module is Resources.genModulName, and the title is null
        /// when the product is unknown.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }


        [BeforeInsertUpdateFeatureRuleDef(77, "GB_Insert_UserFlagModel_BI", "FRDescriptionUserFlagModelBI", RuleTriggerEvent.OnInsert, "16.03.01")]
        public void GB_Insert_UserFlagModel_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // A feature with a non-empty USER_FLAG_MODEL keeps it; a null or empty one gets a
            // fresh upper-case GUID string.
            UserFlagHelpers.UpdateUserFlagAttribute(eventArgs, this.logger, Connection, "USER_FLAG_MODEL", parameters);
        }
    }
}
