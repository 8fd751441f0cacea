/*
 * Defines the report option page. Availability is decided by activating the license of the product
 * named in this assembly's attributes. Initialization sets a resource menu title and makes the
 * page writable.
 */
using System.Linq;

namespace BELDERIX.IM.CH.Water
{
    class OptionPageReport : BELDERIX.IM.API.ReportPlugIn.GBReportOptionPage
    {

        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly assembly = this.GetType().Assembly;
            // The product name comes from the first product attribute of the assembly that
            // declares the runtime type.
            string product = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var supportedProduct = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product);
            string productTitle = (supportedProduct != null) ? supportedProduct.Title : null;
            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        public override void OnInitPage()
        {
            base.OnInitPage();
            base.MenuTitle = Properties.Resources.OptionPageReportWaterReportMenuTitle;
            base.IsWriteable = true;
        }
    }
}
