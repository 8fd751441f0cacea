/*
 * Ties the shared date-creation rule to this module's settings theme and makes it available only
 * under a license: the assembly's product name is mapped to a registered product title, then
 * passed to license activation.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.DistrictHeating.ObjectRules
{
    public sealed class DateCreationFeatureRule : API.FeatureRules.DateCreationFeatureRule
    {
        public DateCreationFeatureRule() : base(Resources.genSettingsThema)
        {
        }
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;

            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If no product is registered under that name, the title stays null and is still
            // passed on.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }
    }
}
