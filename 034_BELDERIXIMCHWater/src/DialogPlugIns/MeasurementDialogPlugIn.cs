/*
 * Adds a site selection control and a coordinates extension (given WA_POINT, FID_ATTR and FID) to
 * the measurement dialog. The site control is initialised on Load. The coordinates extension is
 * initialised in the mode-change handler, so its InitControls runs again on every mode change.
 * Each record check reloads both labels.
 */
using BELDERIX.IM.CH.Water.Controls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Forms;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Properties;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    public class MeasurementDialogPlugIn : DialogPlugIn
    {
        #region VARIABLES
        private ILog logger;

        private bool isMapConnected = false;

        private SiteSelectControl siteSelect;

        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        #endregion

        #region INIT
        public MeasurementDialogPlugIn() : base()
        {
            if (ProductInfo.CurrentlyRunning == Product.Map)
                this.isMapConnected = true;

            this.siteSelect = new SiteSelectControl(this);
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");

            this.RecordChecking += MeasurementDialogPlugIn_RecordChecking;
            this.Load += MeasurementDialogPlugIn_Load;
            this.ModeChanged += MeasurementDialogPlugIn_ModeChanging;
        }

        /// <summary>
        /// License Check
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // Licensed only when the license manager activates this assembly under the product
            // title that matches its AssemblyProduct name.
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }
        #endregion

        #region DIALOG HANDLERS
        private void MeasurementDialogPlugIn_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(GetType());

            // siteSelect
            siteSelect.InitControls();
        }

        /// <summary>
        /// Enable/disable controls depending on the open mode
        /// </summary>
        private void MeasurementDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // The site control adapts to the new mode first, and then the coordinates extension
            // sets up its controls.
            siteSelect.ModeChange();

            // CoordinatesExtension
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void MeasurementDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Refreshes both helpers' labels on each RecordChecking event; no warnings are added.
            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
        #endregion
    }
}
