/*
 * Report option page that reports licence availability by activating the module for the product
 * named in its assembly, and that takes its report menu title and becomes writable after base
 * initialization.
 */
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.ReportPlugIn;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Linq;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.CH.Wastewater;

public class OptionPageReport : GBReportOptionPage
{
    public sealed override bool LicenseAvailable()
    {
        // GetType() gives the runtime type, so a subclass in another assembly would read that
        // assembly's product attribute.
        var productName = GetType().Assembly
            .GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)
            .Cast<System.Reflection.AssemblyProductAttribute>()
            .FirstOrDefault().Product;

        var title = ProductManager.GetInstance().GetProductByName(productName)?.Title;

        return LicenseManager.GetInstance()
            .ActivateLicenseV4(GetType().Assembly, title, Resources.genModulName, false, false);
    }

    public override void OnInitPage()
    {
        base.OnInitPage();
        MenuTitle = Resources.OptionPageReportTitle;
        IsWriteable = true;
    }
}
