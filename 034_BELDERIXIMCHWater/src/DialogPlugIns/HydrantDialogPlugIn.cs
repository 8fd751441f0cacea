#region using

using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Water.Controls;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;

#endregion using

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    /// <summary>
    /// Hydrant dialog: adds site selection, coordinate labels, a unique-name check and an admin
    /// menu entry that refreshes hydrant complex labels.
    /// </summary>
    public class HydrantDialogPlugIn : DialogPlugIn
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

        /// <summary>
        /// Handles site selection in the dialog; its controls are set up on Load.
        /// </summary>
        private SiteSelectControl siteSelect;
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// The menu item for the admin root entry
        /// </summary>
        private MenuItem mnuAdminRoot = new MenuItem();

        /// <summary>
        /// The menu item for refreshing the complex label
        /// </summary>
        private MenuItem mnuAdminRefreshComplexLabel = new MenuItem();
        #endregion

        #region ConstructorAndDesktopExtension

        /// <summary>
        /// Initializes a new instance of the <see cref="HydrantDialogPlugIn"/> class.
        /// </summary>
        public HydrantDialogPlugIn()
        {
            if (ProductInfo.CurrentlyRunning == Product.MapMainUnicode)
            {
                this.isMapConnected = true;
            }

            this.siteSelect = new SiteSelectControl(this);
            // The geometry row in WA_POINT is found where its FID_ATTR equals this record's FID.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");
            this.RecordChecking += this.HydrantDialogPlugIn_RecordChecking;
            this.Load += new EventHandler(this.HydrantDialogPlugin_Load);
            this.ModeChanged += new EventHandler(this.HydrantDialogPlugin_ModeChanging);
            // The admin menu is only built when the menu is initialized; the menu items themselves
            // are created once, with the instance.
            this.InitMenu += new MenuEventHandler(this.HydrantDialogPlugin_InitMenu);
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
        /// Handles the Load event of the HydrantDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HydrantDialogPlugin_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(this.GetType());

            // Both helpers look up their controls here, so ModeChange and ReloadLabel must not be
            // called before Load.
            this.siteSelect.InitControls();
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Handles the InitMenu event of the HydrantDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MenuEventArgs"/> instance containing the event data.</param>
        private void HydrantDialogPlugin_InitMenu(object sender, MenuEventArgs e)
        {
            // Only the system user sees the admin functions; for everyone else the menu is left
            // unchanged.
            if (!this.Application.Connection.IsTopobaseSystemUser)
            {
                return;
            }

            // The same MenuItem instances are added again and the Click handler attached again
            // each time InitMenu runs for a system user.
            this.mnuAdminRoot.MenuItems.Add(this.mnuAdminRefreshComplexLabel, Resources.DlgMenuAdminRefreshComplexLabel);
            e.Menu.MenuItems.Add(this.mnuAdminRoot, Resources.DlgMenuAdminFunctions);

            this.mnuAdminRefreshComplexLabel.Click += new MenuItemClickEventHandler(this.MenuAdminRefreshComplexLabelClick);
        }

        /// <summary>
        /// Handles the ModeChanging event of the HydrantDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HydrantDialogPlugin_ModeChanging(object sender, EventArgs e)
        {
            this.siteSelect.ModeChange();
        }

        /// <summary>
        /// Handles the RecordChecking event of the HydrantDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordCheckingEventArgs"/> instance containing the event data.</param>
        private void HydrantDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The name is checked only within this dialog's own feature class; unlike the
            // hydraulic dialogs, the last argument is false.
            UniqueNameChecker.CheckIsUniqueNameNumber(this.Dialog, e, new System.Collections.Generic.List<string>() {this.Dialog.FeatureClass.Name}, false);
            // Labels are reloaded after the name check, so they are refreshed even when the check
            // rejects the name.
            this.siteSelect.ReloadLabel();
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        /// <summary>
        /// Handles the Click event of the menu item for refreshing the complex labels.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="menuItemClickEventArgs">The <see cref="MenuItemClickEventArgs"/> instance containing the event data.</param>
        private void MenuAdminRefreshComplexLabelClick(object sender, MenuItemClickEventArgs menuItemClickEventArgs)
        {
            // GetHydrantLabelText builds the text, so every refreshed label uses the hydrant
            // format.
            IComplexLabelUpdater complexLabelUpdater = new ComplexLabelHelper(this.Document, ComplexLabelHelper.GetHydrantLabelText);
            // This runs over WA_PO_HY_HYDRANT features, calling the lambda once per feature and
            // reporting progress in a dialog.
            MultiExecutionHelper.Execute(
                this.Dialog,
                this.logger,
                Resources.ComplexLabelRefreshDialogTitle,
                Resources.ComplexLabelRefreshProgressbarText,
                "WA_PO_HY_HYDRANT",
                Resources.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    return this.RefreshComplexLabels(complexLabelUpdater, feature, multiExecutionHandler);
                });
        }

        /// <summary>
        /// Refreshes the complex labels of the feature
        /// </summary>
        /// <param name="complexLabelUpdater">The complex label updater</param>
        /// <param name="feature">the feature</param>
        /// <param name="multiExecutionHandler">The mulit execution handler</param>
        private MultiExecutionResult RefreshComplexLabels(IComplexLabelUpdater complexLabelUpdater, Feature feature, MultiExecutionHandler multiExecutionHandler)
        {
            // The label rows of the feature are written to WA_PO_HY_HYDRANT_TBL.
            complexLabelUpdater.UpdateLabel(ComplexLabelHelper.GetLabelFids(feature, this.Document.Connection), "WA_PO_HY_HYDRANT_TBL");
            // The same feature is returned as input and result, because only its labels change,
            // not the feature.
            return new MultiExecutionResult(feature, feature);
        }
        #endregion eventhandler
    }
}
