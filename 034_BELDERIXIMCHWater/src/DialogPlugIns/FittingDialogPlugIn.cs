#region using

using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Controls;
using BELDERIX.IM.CH.Water.Properties;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;

#endregion using

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    /// <summary>
    /// Fitting dialog: adds site selection and coordinate labels for the WA_POINT geometry, linked
    /// through FID_ATTR to FID.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Don't need to save state in persistent storage. Already implemented in parent class (Visibility issue).")]
    public class FittingDialogPlugIn : DialogPlugIn
    {
        #region internal properties

        /// <summary>
        /// The logger
        /// </summary>
        private ILog logger;

        /// <summary>
        /// True if the map is available in the running product.
        /// </summary>
        private bool isMapConnected;

        #endregion

        #region ConstructorAndDesktopExtension

        /// <summary>
        /// Handles site selection in the dialog; its controls are set up on Load.
        /// </summary>
        private SiteSelectControl siteSelect;

        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Initializes a new instance of the <see cref="FittingDialogPlugIn"/> class.
        /// </summary>
        public FittingDialogPlugIn()
        {
            if (ProductInfo.CurrentlyRunning == Product.MapMainUnicode)
            {
                this.isMapConnected = true;
            }

            this.siteSelect = new SiteSelectControl(this);
            // The geometry row in WA_POINT is found where its FID_ATTR equals this record's FID.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");
            // All handlers are attached in the constructor, before Load, so that InitControls runs
            // before any mode change or record check.
            this.RecordChecking += this.FittingDialogPlugIn_RecordChecking;
            this.Load += new EventHandler(this.FittingDialogPlugin_Load);
            this.ModeChanged += new EventHandler(this.FittingDialogPlugin_ModeChanging);
        }

        /// <summary>
        /// Checks if a license for this module is available.
        /// </summary>
        /// <returns>True, if a feature license is available.</returns>
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly currAssembly = this.GetType().Assembly;
            string apiProductName = currAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string apiProductTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(apiProductName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(currAssembly, apiProductTitle, Resources.genModulName, false, false);
        }
        #endregion

        #region eventhandler

        /// <summary>
        /// Handles the Load event of the FittingDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FittingDialogPlugin_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(this.GetType());

            // Both helpers look up their controls here, so ModeChange and ReloadLabel must not be
            // called before Load.
            this.siteSelect.InitControls();
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Handles the ModeChanging event of the FittingDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FittingDialogPlugin_ModeChanging(object sender, EventArgs e)
        {
            // The site controls follow the dialog mode.
            this.siteSelect.ModeChange();
        }

        /// <summary>
        /// Handles the RecordChecking event of the FittingDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordCheckingEventArgs"/> instance containing the event data.</param>
        private void FittingDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Labels are reloaded on every record check so the shown site and coordinates match
            // the record being saved.
            this.siteSelect.ReloadLabel();
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        #endregion eventhandler
    }
}
