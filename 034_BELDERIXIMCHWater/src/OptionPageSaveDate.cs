/*
 * Defines the autofields option page, built with a resource theme and menu title. Its availability
 * depends on activating the license for the product named in this assembly's product attribute.
 */
using System.Linq;

namespace BELDERIX.IM.CH.Water
{
    public sealed class OptionPageSaveDate : BELDERIX.IM.API.FeatureRules.OptionPageAutofields
    {
        public OptionPageSaveDate()
            : base(Properties.Resources.genSettingsThema, Properties.Resources.OptionPageAutofieldsSettingsMenuTitle)
        {
        }

        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly assembly = this.GetType().Assembly;

            string product = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            // The product name is looked up in the manager only to obtain the display title passed
            // to activation.
            var supportedProduct = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product);
            string productTitle = (supportedProduct != null) ? supportedProduct.Title : null;
            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }

    }
}
