/*
 * Dialog plug-in for site damage records. It attaches a map-selection control for the site field
 * and a network-area locator, and checks the module license.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Plugin for the formular DH_SITE_DAMAGE
/// </summary>
internal class DhSiteDamageDialogPlugin : DialogPlugIn
{
    private MapSelectInfoControl control;

    public DhSiteDamageDialogPlugin()
    {
        // MapSelectionDhSite.SelectFromMap accepts only a picked DH_SITE_POINT, DH_SITE_LINE or
        // DH_SITE_POLYGON feature and returns its FID_SITE. It returns 0 when nothing is picked or
        // for any other class.
        control = new MapSelectInfoControl(this, MapSelectionDhSite.SelectFromMap, new List<string> { "DH_SITE" },
            "FID_SITE");
        new DhNetworkAreaLocator(this);
    }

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
