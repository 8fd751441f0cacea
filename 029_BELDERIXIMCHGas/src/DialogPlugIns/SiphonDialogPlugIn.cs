/*
 * Connects a site selection control and a coordinates extension to this dialog plug-in. Both
 * helpers are created in the constructor, and the Load, RecordChecking and ModeChanged events are
 * hooked there. Load initialises both helpers, each record check reloads their labels, and the
 * site selection alone hears about mode changes.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Controls;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class SiphonDialogPlugIn : DialogPlugIn
    {
        private SiteSelectControl siteSelect;
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public SiphonDialogPlugIn()
        {
            siteSelect = new SiteSelectControl(this);

            this.RecordChecking += new RecordCheckingEventHandler(PlantDialogPlugIn_RecordChecking);
            this.Load += new EventHandler(PlantDialogPlugin_Load);
            this.ModeChanged += new EventHandler(PlantDialogPlugin_ModeChanging);

            // This plug-in and the names GA_POINT, FID_ATTR and FID are handed to the extension
            // unchanged.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "GA_POINT", "FID_ATTR", "FID");
        }

        /// <summary>
        /// Reads this assembly's AssemblyProductAttribute for the product name and asks the product
        /// manager for its title, which is null when the name is unknown. It returns the license
        /// manager's activation result for this assembly, title and module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var thisProductCode = GetType().Assembly;
            var productAttribute = thisProductCode.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string product = productAttribute.Product;

            var manager = ProductManager.GetInstance();
            var p = manager.GetProductByName(product);
            string pTitle = p?.Title;

            bool check = LicenseManager.GetInstance()
                .ActivateLicenseV4(thisProductCode, pTitle, Resources.genModulName, false, false);

            return check;
        }

        private void PlantDialogPlugin_Load(object sender, EventArgs e)
        {
            siteSelect.InitControls();
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void PlantDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();

        }
        
        /// <summary>
        /// Forwards the mode change to the site selection only; the coordinates extension is not
        /// told.
        /// </summary>
        private void PlantDialogPlugin_ModeChanging(object sender, System.EventArgs e)
        {
            siteSelect.ModeChange();

        }
    }
}
