/*
 * Defines an option page on the Interlis2 base page. Its availability depends on activating a
 * license for this assembly's product. On initialization it takes a menu title from resources and
 * is marked writable.
 */
using System.Linq;

namespace BELDERIX.IM.CH.Water
{
    class OptionPageIli2 : BELDERIX.IM.API.Interlis2.Ili2OptionPage
    {
        public OptionPageIli2()
            : base(true)
        {
        }

        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly assembly = this.GetType().Assembly;
            string product = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var supportedProduct = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product);
            // A product name the manager doesn't know gives a null title, which is still passed on
            // to activation.
            string productTitle = (supportedProduct != null) ? supportedProduct.Title : null;
            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        public override void OnInitPage()
        {
            // The base initializer runs first, so the title and writable flag set after it take
            // precedence.
            base.OnInitPage();
            base.MenuTitle = Properties.Resources.OptionPageOIDSettingsMenuTitle;
            base.IsWriteable = true;
        }
    }
}
