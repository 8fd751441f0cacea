/*
 * Attaches two helpers to the source dialog: a site-selection control and a coordinates extension
 * bound to the WA_POINT class through its FID_ATTR and FID attributes. Both are constructed with
 * the plug-in and set up their controls on Load. On each RecordChecking both helpers reload their
 * labels, while ModeChanged reaches only the site selection. LicenseAvailable activates the
 * license named by the assembly's product attribute.
 */
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Controls;
using BELDERIX.IM.CH.Water.Forms;
using BELDERIX.IM.CH.Water.Properties;
using log4net;

using AEC = Autodesk.Map.IM.Events;
using AD = Autodesk.Map.IM.Data;
using AFW = Autodesk.Map.IM.Forms;
using APC = Autodesk.Map.IM.Config;
using ASC = Autodesk.Map.IM.Settings;
using BELDERIX.IM.API.Forms;

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    public class SourceDialogPlugIn : AFW.DialogPlugIn
    {
        #region Standard Eventhook
        private ILog logger;
        private bool isMapConnected;
        #endregion //Standard Eventhook

        private SiteSelectControl siteSelect;
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public SourceDialogPlugIn()
        {
            // Topobase it is running
            if (APC.ProductInfo.CurrentlyRunning == APC.Product.Mapsuite)
            {
                isMapConnected = true;    // Topobase it is running
            }

            siteSelect = new SiteSelectControl(this);
            // Built here so they already exist when the Load, ModeChanged and RecordChecking
            // handlers call into them.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");

            this.RecordChecking += SourceDialogPlugIn_RecordChecking;
            this.Load += new EventHandler(SourceDialogPlugin_Load);
            this.ModeChanged += new EventHandler(SourceDialogPlugin_ModeChanging);
        }


        /// <summary>
        /// Test to make sure license is active
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var model = GetType().Assembly;

            // The product name is read from this assembly's AssemblyProductAttribute; with no
            // matching product the title becomes null via ?., and ActivateLicenseV4 decides the
            // returned result.
            var attr = model.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string productName = attr.Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            string productTitle = product?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(model, productTitle, Resources.genModulName);
        }

        /// <summary>
        /// This event is used to do specific actions at the beginning of the dialog, e.g. adding context menu items.
        /// </summary>
        private void SourceDialogPlugin_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());

            // Site selection is initialised before the coordinates extension on every Load.
            siteSelect.InitControls();
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void SourceDialogPlugin_ModeChanging(object sender, EventArgs e)
        {
            siteSelect.ModeChange();
        }

        private void SourceDialogPlugIn_RecordChecking(object sender, AFW.Events.RecordCheckingEventArgs e)
        {
            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
