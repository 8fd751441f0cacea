/*
 * Provides a sealed autofields option page whose theme and menu title come from resources. Its
 * license check resolves the assembly's product name to a product title and activates the resource
 * module under it.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Gas
{
    public sealed class OptionPageSaveDate : OptionPageAutofields
    {
        /// <summary>
        /// Both strings are handed to the base, which owns how they are shown.
        /// </summary>
        public OptionPageSaveDate() : base(Resources.genSettingsThema, Resources.OptionPageAutofieldsSettingsMenuTitle)
        {
        }

        public sealed override bool LicenseAvailable()
        {
            var activeAssembly = GetType().Assembly;
            var productAttribute = activeAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault() as AssemblyProductAttribute;
            // Yields null when no product is registered under this name.
            string productTitle = ProductManager.GetInstance().GetProductByName(productAttribute.Product)?.Title;
            string moduleName = Resources.genModulName;
            return LicenseManager.GetInstance().ActivateLicenseV4(activeAssembly, productTitle, moduleName, false, false);
        }

    }
}
