/*
 * Registers a writeable settings page for the Interlis 2 options under its own menu title, shown
 * only when the module license activates.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating
{
    public class OptionPageIli2 : Ili2OptionPage
    {
        public OptionPageIli2() : base(true)
        {
        }

        /// <summary>
        /// Uses the same check as the other option pages: the product title comes from the
        /// assembly's product attribute, and both flags are false.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var moduleAssembly = GetType().Assembly;
            var productName = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            
            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle, Resources.genModulName, false, false);
        }
        
        /// <summary>
        /// Sets the title and the write flag after base.OnInitPage, so they override any values the
        /// base initialisation assigned.
        /// </summary>
        public override void OnInitPage()
        {
            base.OnInitPage();
            
            MenuTitle = Resources.OptionPageIli2SettingsMenuTitle;
            IsWriteable = true;
        }
    }
}
