/*
 * Runs the segment-point dialog. It attaches a network-area locator and a coordinates extension
 * configured for DH_STR_POINT, and manages one optional map-selection button. Load finds the
 * button and records whether it exists. ModeChanged enables it only in Edit mode under MAPLINK. A
 * click lets the user pick a site on the map for FID_SITE. Each record check reloads the
 * coordinates label.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Controllers;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using log4net;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Separate PlugIn for dhSegmentPoint => <see cref="DhSegmentPointDialogPlugin" />
/// </summary>
internal class DhSegmentPointDialogPlugin : DialogPlugIn
{
    /// <summary>
    /// Set in Load and handed to the map-selection controller on every click.
    /// </summary>
    private ILog logger;

    /// <summary>
    /// If isMapConnected a button should be displayed and the site can be selected from the map
    /// </summary>
    private bool isMapConnect;

    /// <summary>
    /// Name of the optional dialog control; a dialog without it skips every button feature.
    /// </summary>
    private const string btnMapSelectSiteName = "$DHMAPSELECTSITE";
    private Button btnMapSelectSite;
    /// <summary>
    /// Set in Load, and guards every use of btnMapSelectSite, which stays null when the control is
    /// missing. Until Load runs it is false, so ModeChanged changes nothing.
    /// </summary>
    private bool btnMapSelectSiteExists;

    private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

    public DhSegmentPointDialogPlugin()
    {
        new DhNetworkAreaLocator(this);
        // Configured with DH_STR_POINT, FID_ATTR and FID. Load calls InitControls on it, and each
        // record check calls ReloadLabel.
        dialogPlugInCoordinatesExtension =
            new DialogPlugInCoordinatesExtension(this, "DH_STR_POINT", "FID_ATTR", "FID");
        RecordChecking += DhSegmentPointDialogPlugin_RecordChecking;
        Load += DhSegmentPointDialogPlugin_Load;
        ModeChanged += PlugIn_ModeChanging;
        
        // isMapConnect is fixed here, so the button can be enabled only when the running product
        // is MAPLINK.
        if (ProductInfo.CurrentlyRunning == Product.MAPLINK)
        {
            isMapConnect = true;
        }
    }

    public sealed override bool LicenseAvailable()
    {
        var licenseAssembly = GetType().Assembly;
        var licenseTitle = licenseAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        var products = BELDERIX.API.Core.Products.ProductManager.GetInstance();
        var product = products.GetProductByName(licenseTitle);
        var title = product?.Title;


        return LicenseManager.GetInstance().ActivateLicenseV4(licenseAssembly, title, Resources.genModulName, false, false);
    }

    private void DhSegmentPointDialogPlugin_Load(object sender, EventArgs e)
    {
        logger = LogManager.GetLogger(GetType());
       
        dialogPlugInCoordinatesExtension.InitControls();
        
        //Check if control exists
        if (!Dialog.Controls.Contains(btnMapSelectSiteName))
        {
            btnMapSelectSiteExists = false;
            // Leaving the flag false makes ModeChanged skip the button.
            return;
        }

        btnMapSelectSiteExists = true;

        //Get buttons from dialog
        btnMapSelectSite = Dialog.Controls.ApiItem(btnMapSelectSiteName) as Button;

        //Set button images
        btnMapSelectSite.Desktop.Image = TiffFactory.GetImage(TiffNames.BeldeRixArrowPoint, true, false);

        //Add eventhandler
        btnMapSelectSite.Click += BtnMapSelectSite_Click;
    }

    private void DhSegmentPointDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
    {
        dialogPlugInCoordinatesExtension.ReloadLabel();
    }

    /// <summary>
    /// Check the mode and disable or enable the button accordingly
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PlugIn_ModeChanging(object sender, EventArgs e)
    {
        //Select mode
        if (Dialog.Mode == DialogMode.Edit)
        {
            // Enabled only for Edit mode under MAPLINK; every other combination disables it.
            if (isMapConnect)
            {
                if (btnMapSelectSiteExists)
                    btnMapSelectSite.Enabled = true;
            }
            else
            {
                if (btnMapSelectSiteExists)
                    btnMapSelectSite.Enabled = false;
            }
        }
        else
        {
            if (btnMapSelectSiteExists)
                btnMapSelectSite.Enabled = false;
        }
    }

    /// <summary>
    /// Site is selected on the map
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnMapSelectSite_Click(object sender, EventArgs e)
    {
        // The controller gets the feature behind the current record, found by its FID, and is
        // asked to choose a site for FID_SITE. The dialog is then refreshed and activated again.
        var controller = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
            Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

        controller.MapChooseSite("FID_SITE");
        Dialog.Refresh();
        Dialog.Activate();
    }
}
