/*
 * Settings option page for auto-filled fields, built with a resource theme and menu title, whose
 * availability comes from activating the module licence for the product named in this assembly's
 * attribute.
 */
using System.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater;

public sealed class OptionPageSaveDate : OptionPageAutofields
{
    public OptionPageSaveDate()
        : base(Resources.genSettingsThema, Resources.OptionPageAutofieldsSettingsMenuTitle)
    {
    }

    public sealed override bool LicenseAvailable()
    {
        var productName = GetType().Assembly
            .GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)
            .Cast<System.Reflection.AssemblyProductAttribute>()
            .FirstOrDefault().Product;

        // An unregistered product name gives a null title, which is still passed to activation.
        var title = ProductManager.GetInstance().GetProductByName(productName)?.Title;

        return LicenseManager.GetInstance().ActivateLicenseV4(GetType().Assembly, title, Resources.genModulName,
            false, false);
    }
}
