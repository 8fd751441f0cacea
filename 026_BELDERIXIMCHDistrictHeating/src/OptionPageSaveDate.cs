/*
 * Provides the automatic-fields settings page. Its theme and menu title come from the resources,
 * and it is available only when the module license activates.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating
{
    public sealed class OptionPageSaveDate : OptionPageAutofields
    {
        public OptionPageSaveDate() : base(Resources.genSettingsThema, Resources.OptionPageAutofieldsSettingsMenuTitle)
        {

        }
        
        /// <summary>
        /// Uses the same product-title lookup and license activation as the other option pages,
        /// with both flags false.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var moduleAssembly = GetType().Assembly;
            var productName = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            
            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle, Resources.genModulName, false, false);
        }
    }
}
