/*
 * Adds two helper objects to the manhole dialog: a site selection control and a coordinates
 * extension that is given WA_POINT, FID_ATTR and FID. Both are built in the constructor and take
 * the plug-in itself. Load initialises both, each record check reloads both their labels, and only
 * the site control reacts to mode changes.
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
    public class ManholeDialogPlugIn : DialogPlugIn
    {
        #region VARIABLES
        private ILog logger;

        private bool isMapConnected = false;

        private SiteSelectControl siteSelect;

        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        #endregion

        #region INIT
        public ManholeDialogPlugIn() : base()
        {
            if (ProductInfo.CurrentlyRunning == Product.Map)
                this.isMapConnected = true;

            this.siteSelect = new SiteSelectControl(this);
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");

            this.RecordChecking += ManholeDialogPlugIn_RecordChecking;
            this.Load += ManholeDialogPlugIn_Load;
            this.ModeChanged += ManholeDialogPlugIn_ModeChanging;
        }

        /// <summary>
        /// License Check
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // Same license check as the other dialog plug-ins: the product name comes from the
            // assembly attribute, the title from the product manager, and activation from the
            // license manager.
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }
        #endregion

        #region DIALOG HANDLERS
        private void ManholeDialogPlugIn_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(GetType());

            // siteSelect
            siteSelect.InitControls();

            // CoordinatesExtension
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Enable/disable controls depending on the open mode
        /// </summary>
        private void ManholeDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            siteSelect.ModeChange();
        }

        /// <summary>
        /// Refreshes both helpers' labels whenever the host raises RecordChecking; this handler
        /// adds no warnings.
        /// </summary>
        private void ManholeDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
        #endregion
    }
}
