/*
 * Adds site selection and coordinate display to the fitting dialog by handing the work to two
 * helpers built in the constructor: a SiteSelectControl and a DialogPlugInCoordinatesExtension
 * bound to GA_POINT with the fields FID_ATTR and FID. Load initialises the controls of both
 * helpers, RecordChecking asks both to reload their labels, and ModeChanged is passed to the site
 * selection helper alone.
 */
#region Using Directives
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Controls;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.CH.Gas.Controls;
using BELDERIX.IM.CH.Gas.Properties;
using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
#endregion

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    /// <summary>This DialogPlugIn provides additional functionality for the PI_FITTING Dialog instance.</summary>
    public class FittingDialogPlugIn : DialogPlugIn
    {
        /// <summary>Represents the graphical SiteSelect list controls </summary>
        private SiteSelectControl siteSelect;
        /// <summary>
        /// Created in the constructor, so it exists before Load calls InitControls on it.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;


        /// <summary>This DialogPlugIn provides additional functionality for the PI_FITTING Dialog instance.</summary>
        public FittingDialogPlugIn()
        {
            this.siteSelect = new SiteSelectControl(this);
            this.RecordChecking += new RecordCheckingEventHandler(this.FittingDialogPlugIn_RecordChecking);
            this.Load += new System.EventHandler(this.FittingDialogPlugin_Load);
            this.ModeChanged += new System.EventHandler(this.FittingDialogPlugin_ModeChanging);
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "GA_POINT", "FID_ATTR", "FID");
        }

        /// <summary>
        /// Activates a license for this assembly under the product title found for its
        /// AssemblyProductAttribute name; the title is null if the product manager knows no such
        /// product.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            string assemblyProduct = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string assemblyProductTitle = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, assemblyProductTitle, Gas.Properties.Resources.genModulName, false, false);
        }

        private void FittingDialogPlugin_Load(object sender, System.EventArgs e)
        {
            this.siteSelect.InitControls();
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Both helpers refresh their labels whenever the record is checked, so the shown site and
        /// coordinates follow the current record.
        /// </summary>
        private void FittingDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            this.siteSelect.ReloadLabel();
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        /// <summary>
        /// Only the site selection reacts to mode changes; the coordinates helper is not told.
        /// </summary>
        private void FittingDialogPlugin_ModeChanging(object sender, System.EventArgs e)
        {
            this.siteSelect.ModeChange();
        }
    }
}
