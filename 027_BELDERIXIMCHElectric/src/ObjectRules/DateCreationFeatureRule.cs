/*
 * Makes the shared creation-date rule from the base class available in this module, constructed
 * with Resources.genSettingsThema. It adds the module's license check, which activates this
 * assembly's product for Resources.genModulName.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public sealed class DateCreationFeatureRule : API.FeatureRules.DateCreationFeatureRule
    {
        #region Constructor 

        public DateCreationFeatureRule() : base(Resources.genSettingsThema)
        {
        }

        #endregion

        #region Override

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            // A product not found by name passes a null title; the activation result is returned
            // as is.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        #endregion

    }
}
