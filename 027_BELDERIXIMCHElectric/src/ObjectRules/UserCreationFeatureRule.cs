/*
 * Makes the shared user-creation rule from the base class available in this module, constructed
 * with Resources.genSettingsThema and guarded by the module's license check.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public sealed class UserCreationFeatureRule : API.FeatureRules.UserCreationFeatureRule
    {
        public UserCreationFeatureRule() : base(Resources.genSettingsThema)
        {
        }

        /// <summary>
        /// Activation uses the product named in this assembly's AssemblyProductAttribute and the
        /// module name from Resources.genModulName.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }
    }
}
