/*
 * Hands coordinate display for the crossroad dialog to a shared extension. The extension is bound
 * to SM_ST_CROSSROAD_P through the FID_ATTR and FID attributes. Load initializes its controls, and
 * every record check refreshes its label. Licensing follows the assembly's product attribute.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmStCrossroadDialogPlugIn : DialogPlugIn
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public SmStCrossroadDialogPlugIn()
        {
            // SM_ST_CROSSROAD_P, FID_ATTR and FID are passed to the extension as given; both event
            // handlers below act only through it.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "SM_ST_CROSSROAD_P", "FID_ATTR", "FID");
            RecordChecking += FittingDialogPlugIn_RecordChecking;
            Load += FittingDialogPlugin_Load;
        }

        /// <summary>
        /// Looks up the product named in the assembly's AssemblyProductAttribute and activates the
        /// license for its title and the module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var appProduct = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(appProduct)?.Title;
            return LicenseManager.GetInstance()
                .ActivateLicenseV4(assembly, product, Resources.genModulName);
        }

        private void FittingDialogPlugin_Load(object sender, EventArgs e)
        {
            // The controls are set up here on load, before record checks start refreshing the
            // label.
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void FittingDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Runs on every record check, so the label follows the record now being checked.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
