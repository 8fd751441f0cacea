/*
 * Adapts the API's date-modification rule to this module: it passes a resource value to the base,
 * and gates the rule on a license activated from this assembly's product title.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

namespace BELDERIX.IM.CH.Wastewater.ObjectRules
{
    public sealed class DateModificationFeatureRule :
        BELDERIX.IM.API.FeatureRules.DateModificationFeatureRule
    {
        public DateModificationFeatureRule() : base(Properties.Resources.genSettingsThema)
        {
        }

        public sealed override bool LicenseAvailable()
        {
            // The class is sealed, so GetType() always yields this class and so this module's
            // assembly.
            var assembly = this.GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var lizenzTitel = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, lizenzTitel,
                Properties.Resources.genModulName, false, false);
        }
    }
}
