/*
 * Option page on the Ili2 base page whose licence check looks up the assembly's product title and
 * asks the licence manager to activate the module; initialization sets a resource menu title and
 * makes the page writable.
 */
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Linq;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.CH.Wastewater;

internal class OptionPageIli2 : Ili2OptionPage
{
    public OptionPageIli2()
        : base(true)
    {
    }

    public sealed override bool LicenseAvailable()
    {
        var productName = GetType().Assembly
            .GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)
            .Cast<System.Reflection.AssemblyProductAttribute>()
            .FirstOrDefault().Product;

        // Null-conditional access leaves the title null when no product of that name is
        // registered.
        var title = ProductManager.GetInstance().GetProductByName(productName)?.Title;

        return LicenseManager.GetInstance().ActivateLicenseV4(GetType().Assembly, title, Resources.genModulName,
            false, false);
    }

    public override void OnInitPage()
    {
        base.OnInitPage();
        MenuTitle = Resources.OptionPageOidTitle;
        IsWriteable = true;
    }
}
