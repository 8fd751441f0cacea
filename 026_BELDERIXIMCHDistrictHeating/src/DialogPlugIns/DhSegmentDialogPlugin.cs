/*
 * Dialog plug-in that only attaches a DhNetworkAreaLocator when it is constructed and gates the
 * dialog on the module license.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Separate PlugIn for dhSegment => <see cref="DhSegmentDialogPlugin" />
/// </summary>
internal class DhSegmentDialogPlugin : DialogPlugIn
{
    public DhSegmentDialogPlugin()
    {
        // The locator gets this plug-in but is not stored here, so its effect comes only from its
        // constructor.
        new DhNetworkAreaLocator(this);
    }

    /// <summary>
    /// Looks up the product named by this assembly's AssemblyProductAttribute and passes its title
    /// to ActivateLicenseV4. The title is null when no product matches, and the activation result
    /// is returned.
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
