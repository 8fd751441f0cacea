/*
 * Attaches a site selection control and a coordinates extension to the control-system data-entry
 * form, and checks its licence. The constructor wires the Load, ModeChanged and RecordChecking
 * events. Both helpers are initialised when the form loads and have their labels reloaded before a
 * record is checked. The site control also follows mode changes. The licence check uses the same
 * product lookup as the fitting dialog plug-in.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.DataControls;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Data;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class ControlSystemDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        private Controls.SiteSelectControl siteSelect;

        private BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;


        public ControlSystemDialogPlugIn()
        {
            siteSelect = new Controls.SiteSelectControl(this);

            //Allow filling of label before execution of the dialog.
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(PlantDialogPlugIn_RecordChecking);
            Load += new EventHandler(PlantDialogPlugin_Load);
            ModeChanged += new EventHandler(PlantDialogPlugin_ModeChanging);

            dialogPlugInCoordinatesExtension = new BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension(this, "GA_POINT", "FID_ATTR", "FID");
        }

        /// <summary>
        /// Check license
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name from the assembly attribute is looked up in ProductManager; the
            // product's Title, or null if none matches, goes to ActivateLicenseV4 with the module
            // name and both flags false.
            var myAssembly = this.GetType().Assembly;
            var productName = (((AssemblyProductAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault()).Product);
            var dbProduct = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(myAssembly, dbProduct, CH.Gas.Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Occurs when the plugin for the data entry form is loaded.
        /// Use the event to set initial states for the plugin.
        /// </summary>
        private void PlantDialogPlugin_Load(object sender, EventArgs e)
        {
            siteSelect.InitControls();
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void PlantDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        private void PlantDialogPlugin_ModeChanging(object sender, EventArgs e)
        {
            siteSelect.ModeChange();
        }
    }
}
