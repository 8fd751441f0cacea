using Autodesk.Map.IM.Forms;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.AcadMapUserFiles;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules.AcMapToAcad;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.CH.Modules;
using BELDERIX.IM.CH.Modules.Properties;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Config;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Modules
{
    /// <summary>
    /// Diese Klasse enthält Funktionenaufrufe, welche mit dem start und dem beenden des Plugins
    /// ausgeführt werden.
    /// </summary>
    public class GisModulesPlugIn : ApplicationPlugIn
    {
        /// <summary>
        /// Mit dieser Methode wird die Lizenz geprueft.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            // The assembly must carry an AssemblyProductAttribute; its product name is the key for
            // looking up the registered product.
            var assemblyNameAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute)).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            var productName = assemblyNameAttribute.Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
			// If the product name is not registered, the title stays null and null is passed on as
			// the display name.
			var productNamePretty = product?.Title;
            // The result decides whether the plug-in counts as licensed; the two false flags are
            // passed unchanged to the licence manager.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productNamePretty, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Das Plugin Loaded-Event laedt die Ribbons, wenn AutoCAD Map ausgefuehrt wird.
        /// </summary>
        public override void OnLoad(object sender, EventArgs e)
        {
            // Ribbon commands exist only in the AutoCAD Map host, so other hosts skip them.
            if (ProductInfo.CurrentlyRunning == Product.AcMap)
            {
                // Commands are queued to the host's command line rather than run at once; the
                // dynamic-labels tab is queued before the map-to-drawing command.
                AcHelper.SendStringToExecute(RibbonHelper.GetAcRibbonLoadCommandWithTab("GBRIBBON_DYNAMICLABELS", "TAB_ID_GB_BOXTOOLS"));
                AcHelper.SendStringToExecute("GBRIBBON_MAPTOACAD");
            }
        }

        /// <summary>
        /// Das Plugin Unload-Event entfernt das Ribbon, wenn AutoCAD Map ausgefuehrt wird.
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.AcMap)
            {
                var ribbon = new AcRibbonMapToAcad();
                ribbon.RemoveRibbonTab();
            }
        }
    }
}
