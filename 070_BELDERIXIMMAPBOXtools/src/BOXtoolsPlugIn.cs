/*
 * Plug-in for the Map IM host that is usable only when a licence can be activated for its product.
 * When running inside AutoCAD, it queues ribbon-loading commands once initialisation completes,
 * and it removes the labels and FID search ribbon tabs on unload. In any other host both hooks do
 * nothing.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.MAP.BOXtools.Labels;
using BELDERIX.IM.MAP.BOXtools.ObjectSearchFid;
using BELDERIX.IM.MAP.BOXtools.Properties;
using System;
using Product = Autodesk.Map.IM.Config.Product;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.MAP.BOXtools
{
    public class BOXtoolsPlugIn : ApplicationPlugIn
    {
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            // Reads the product name from the assembly's AssemblyProduct attribute, so renaming
            // that attribute changes which product is looked up below.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            // If the product manager knows no product by that name, a null title is passed on to
            // the licence activation.
            var licenseProductName = product?.Title;
            // The result of this licence activation is what this method returns as licence
            // availability; it is tied to this assembly and the module name from the resources.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, licenseProductName, Resources.genModulName, false, false);
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            // The ribbon commands exist only in AutoCAD, so other hosts skip loading entirely.
            if (ProductInfo.CurrentlyRunning == Product.Acad)
            {
                // The command strings are sent to AutoCAD in this order; the second and third are
                // wrapped by the ribbon helper so that they load into the given tab ids.
                AcHelper.SendStringToExecute("GBRIBBON_FIDSEARCH");
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_VERSIONOVERVIEW", "TAB_ID_GB_LABELS"));
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", "TAB_ID_GB_BOXTOOLS"));
                AcHelper.SendStringToExecute("GBRIBBON_MAPTOACAD");
                AcHelper.SendStringToExecute("GBRIBBON_LABELS");
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.Acad)
            {
                // Fresh helper instances are created here only to remove their tabs.
                GbRibbonLabels gbLabels = new GbRibbonLabels();
                gbLabels.RemoveRibbonTab();

                GbRibbonFidSearch gbFidSearch = new GbRibbonFidSearch();
                gbFidSearch.RemoveRibbonTab();
            }
        }
    }
}
