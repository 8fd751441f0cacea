/*
 * Attaches two helpers to the valve dialog: a site-selection control and a coordinates extension
 * bound to the WA_POINT class through its FID_ATTR and FID attributes. Both are created with the
 * plug-in and set up their controls on Load. ModeChanged is forwarded only to the site selection.
 * On RecordChecking the record's name or number is first checked for uniqueness, then both helpers
 * reload their labels. LicenseAvailable activates the license named by the assembly's product
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Controls;
using BELDERIX.IM.CH.Water.Forms;
using BELDERIX.IM.CH.Water.Functions;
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
    public class ValveDialogPlugIn : AFW.DialogPlugIn
    {
        #region Standard Eventhook
        private ILog logger;
        private bool isMapConnected;
        #endregion //Standard Eventhook

        private SiteSelectControl siteSelect;
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        public ValveDialogPlugIn()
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

            this.RecordChecking += ValveDialogPlugIn_RecordChecking;
            Load += new EventHandler(ValveDialogPlugin_Load);
            ModeChanged += new EventHandler(ValveDialogPlugin_ModeChanging);
        }


        /// <summary>
        /// Test to make sure license is active
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var model = GetType().Assembly;

            // The product name comes from this assembly's AssemblyProductAttribute; an unknown
            // product yields a null title via ?., and ActivateLicenseV4's result is returned
            // unchanged.
            var attr = model.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string productName = attr.Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            string productTitle = product?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(model, productTitle, Resources.genModulName);
        }

        /// <summary>
        /// This event is used to do specific actions at the beginning of the dialog, e.g. adding context menu items.
        /// </summary>
        private void ValveDialogPlugin_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());

            siteSelect.InitControls();
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void ValveDialogPlugin_ModeChanging(object sender, EventArgs e)
        {
            siteSelect.ModeChange();
        }

        private void ValveDialogPlugIn_RecordChecking(object sender, AFW.Events.RecordCheckingEventArgs e)
        {
            // The checker receives the dialog, the checking event args and a list holding only
            // this dialog's feature class name, with the flag passed as false; it runs before the
            // labels are reloaded.
            UniqueNameChecker.CheckIsUniqueNameNumber(Dialog, e, new List<string>(){ Dialog.FeatureClass .Name}, false);

            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
