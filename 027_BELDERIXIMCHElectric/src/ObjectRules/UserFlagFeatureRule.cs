/*
 * Fills USER_FLAG on inserted features through UserFlagHelpers, with this class's own logger
 * receiving the warning when a feature lacks the attribute. Its rule definition uses the same
 * number, 77, as the rule that fills USER_FLAG_MODEL in the same way.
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
    public sealed class UserFlagFeatureRule : FeatureRulePlugIn
    {
        private readonly ILog logger;

        public UserFlagFeatureRule()
        {
            // Because the logger is named after the runtime type, the helper's warnings for this
            // rule appear under this class.
            this.logger = LogManager.GetLogger(GetType());
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        [BeforeInsertUpdateFeatureRuleDef(77, "GB_Insert_UserFlag_BI", "FRDescriptionUserFlagBI", RuleTriggerEvent.OnInsert, "16.03.01")]
        public void GB_Insert_UserFlag_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Existing non-empty flags are kept, so only features with a null or empty USER_FLAG
            // get a new one.
            UserFlagHelpers.UpdateUserFlagAttribute(eventArgs, this.logger, Connection, "USER_FLAG", parameters);
        }
    }
}
