/*
 * Binds the shared modification-date feature rule to this module's settings theme, and allows it
 * only when a V4 license activates for the product named in the assembly attributes.
 */
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.ObjectRules;

public sealed class DateModificationFeatureRule : API.FeatureRules.DateModificationFeatureRule
{
    public DateModificationFeatureRule() : base(Resources.genSettingsThema)
    {
        // nop
    }

    #region Licensing

    public sealed override bool LicenseAvailable()
    {
        var assembly = GetType().Assembly;
        var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        // A product name the ProductManager does not know gives a null title, which is passed on
        // unchanged.
        var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
        return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
    }

    #endregion
}
