/*
 * Hands the theme settings resource to the base feature rule and gates the rule on a license. It
 * reads the assembly's product attribute, looks up that product's title through ProductManager,
 * and asks LicenseManager to activate a V4 license for the assembly, title and module name.
 */
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public sealed class UserModificationFeatureRule : BELDERIX.IM.API.FeatureRules.UserModificationFeatureRule
    {
        public UserModificationFeatureRule()
            : base(Properties.Resources.genSettingsThema)
        {
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
    }
}
