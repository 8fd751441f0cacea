/*
 * Registers a writeable report settings page under its own menu title, shown only when the module
 * license activates.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.ReportPlugIn;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating
{
    public class OptionPageReport : GBReportOptionPage
    {
        /// <summary>
        /// Gets the product title from the assembly's product attribute and activates the module
        /// license with both trailing flags false.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var moduleAssembly = GetType().Assembly;
            var productName = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            
            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle, Resources.genModulName, false, false);

        }
        
        public override void OnInitPage()
        {
            base.OnInitPage();
            // Assigned after base.OnInitPage, so these values override any the base set.
            MenuTitle = Resources.ReportSettingsTitle;
            IsWriteable = true;
        }
    }
}
