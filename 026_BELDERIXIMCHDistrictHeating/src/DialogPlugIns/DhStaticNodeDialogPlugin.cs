/*
 * Dialog plug-in for static nodes that only attaches a DhNetworkAreaLocator at construction and
 * checks the module license.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Separate PlugIn for dhStaticNode => <see cref="DhStaticNodeDialogPlugin" />
/// </summary>
internal class DhStaticNodeDialogPlugin : DialogPlugIn
{
    public DhStaticNodeDialogPlugin()
    {
        // The locator is not kept here; whatever it does comes from its constructor receiving this
        // plug-in.
        new DhNetworkAreaLocator(this);
    }

    /// <summary>
    /// Maps this assembly's product attribute to a product title, or null if none matches, and
    /// returns the result of ActivateLicenseV4 for that title and module name.
    /// </summary>
    public sealed override bool LicenseAvailable()
    {
        var licenseAssembly = GetType().Assembly;
        var licenseTitle = licenseAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        var products = BELDERIX.API.Core.Products.ProductManager.GetInstance();
        var product = products.GetProductByName(licenseTitle);
        var title = product?.Title;


        return LicenseManager.GetInstance().ActivateLicenseV4(licenseAssembly, title, Resources.genModulName, false, false);
    }
}
