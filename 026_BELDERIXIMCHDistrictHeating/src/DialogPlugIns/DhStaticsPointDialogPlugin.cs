using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using log4net;
using BELDERIX.IM.CH.DistrictHeating.Controllers;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Separate PlugIn for dhStaticsPoint => <see cref="DhStaticsPointDialogPlugin" />
/// </summary>
internal class DhStaticsPointDialogPlugin : DialogPlugIn
{
    private ILog logger;

    /// <summary>
    /// If isMapConnected a button should be displayed and the hydraulic node can be selected from the map
    /// </summary>
    private bool isMapConnect;

    private const string btnMapSelectHydraulicNodeName = "$DHMAPSELECTHYDRAULICNODE";
    private Button btnMapSelectHydraulicNode;
    private bool btnMapSelectHydraulicNodeExists;

    private const string btnMapSelectStaticNodeName = "$DHMAPSELECTSTATICNODE";
    private Button btnMapSelectStaticNode;
    private bool btnMapSelectStaticNodeExists;

    private const string btnMapSelectSiteName = "$DHMAPSELECTSITE";
    private Button btnMapSelectSite;
    private bool btnMapSelectSiteExists;
    private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

    /// <summary>
    /// Constructor
    /// </summary>
    public DhStaticsPointDialogPlugin()
    {
        // Both helpers are constructed for their side effects on this plug-in and are not kept.
        new DhNetworkAreaLocator(this);
        new DhDialogCalculations(this);
        dialogPlugInCoordinatesExtension =
            new DialogPlugInCoordinatesExtension(this, "DH_POINT", "FID_ATTR", "FID");
        RecordChecking += DhStaticsPointDialogPlugin_RecordChecking;
        Load += DhStaticsPointDialogPlugin_Load;
        ModeChanged += PlugIn_ModeChanging;

        // All three map selection buttons can only be enabled under MAPLINK.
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

    /// <summary>
    /// Gets the map selection <see cref="Button" />s, sets their images and adds their event handlers.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DhStaticsPointDialogPlugin_Load(object sender, EventArgs e)
    {
        // The logger is set on Load; the three click handlers depend on it.
        dialogPlugInCoordinatesExtension.InitControls();
        logger = LogManager.GetLogger(GetType());

        //Check if control exists
        if (!Dialog.Controls.Contains(btnMapSelectHydraulicNodeName))
        {
            // Each button is checked on its own, so any subset may exist; its flag guards every
            // later use.
            btnMapSelectHydraulicNodeExists = false;
        }
        else
        {
            btnMapSelectHydraulicNodeExists = true;
            //Get buttons from dialog
            btnMapSelectHydraulicNode = Dialog.Controls.ApiItem(btnMapSelectHydraulicNodeName) as Button;

            //Set button images
            btnMapSelectHydraulicNode.Desktop.Image = TiffFactory.GetImage(TiffNames.BeldeRixArrowPoint, true, false);


            //Add eventhandler
            btnMapSelectHydraulicNode.Click += BtnMapSelectHydraulicNode_Click;
        }

        //Check if control exists
        if (!Dialog.Controls.Contains(btnMapSelectStaticNodeName))
        {
            btnMapSelectStaticNodeExists = false;
        }
        else
        {
            btnMapSelectStaticNodeExists = true;

            //Get buttons from dialog
            btnMapSelectStaticNode = Dialog.Controls.ApiItem(btnMapSelectStaticNodeName) as Button;
            //Set button images
            btnMapSelectStaticNode.Desktop.Image = TiffFactory.GetImage(TiffNames.BeldeRixArrowPoint, true, false);

            //Add eventhandler
            btnMapSelectStaticNode.Click += BtnMapSelectStaticNode_Click;
        }

        //Check if control exists
        if (!Dialog.Controls.Contains(btnMapSelectSiteName))
        {
            // The return is safe only because the site button is the last one handled.
            btnMapSelectSiteExists = false;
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
            // In edit mode under MAPLINK every existing button is enabled; in all other cases each
            // existing one is disabled.
            if (isMapConnect)
            {
                if (btnMapSelectHydraulicNodeExists)
                    btnMapSelectHydraulicNode.Enabled = true;

                if (btnMapSelectStaticNodeExists)
                    btnMapSelectStaticNode.Enabled = true;

                if (btnMapSelectSiteExists)
                    btnMapSelectSite.Enabled = true;
            }
            else
            {
                if (btnMapSelectHydraulicNodeExists)
                    btnMapSelectHydraulicNode.Enabled = false;

                if (btnMapSelectStaticNodeExists)
                    btnMapSelectStaticNode.Enabled = false;

                if (btnMapSelectSiteExists)
                    btnMapSelectSite.Enabled = false;
            }
        }
        else
        {
            if (btnMapSelectHydraulicNodeExists)
                btnMapSelectHydraulicNode.Enabled = false;

            if (btnMapSelectStaticNodeExists)
                btnMapSelectStaticNode.Enabled = false;

            if (btnMapSelectSiteExists)
                btnMapSelectSite.Enabled = false;
        }
    }

    /// <summary>
    /// Event after any changes are made to the fields.
    /// Reloads the coordinates label
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DhStaticsPointDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
    {
        // The coordinate label is refreshed on each record check so it tracks edits.
        dialogPlugInCoordinatesExtension.ReloadLabel();
    }


    /// <summary>
    /// Hydraulic selected on the map
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnMapSelectHydraulicNode_Click(object sender, EventArgs e)
    {
        // Each controller is bound to the feature of the current record, found by its FID.
        var controller = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
            Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

        // The chosen node is written to FID_HYDRAULIC_NODE, then the dialog is refreshed and
        // re-activated.
        controller.MapChooseHydraulicNode("FID_HYDRAULIC_NODE");
       
        Dialog.Refresh();
        Dialog.Activate();
    }

    /// <summary>
    /// Static selected on the map
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnMapSelectStaticNode_Click(object sender, EventArgs e)
    {
        var controller = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
            Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

        // The chosen node is written to FID_STATIC_NODE.
        controller.MapChooseStaticNode("FID_STATIC_NODE");

        Dialog.Refresh();
        Dialog.Activate();
    }

    /// <summary>
    /// Site is selected on the map
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnMapSelectSite_Click(object sender, EventArgs e)
    {
        var controller = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
            Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

        // The chosen site is written to FID_SITE.
        controller.MapChooseSite("FID_SITE");
        Dialog.Refresh();
        Dialog.Activate();
    }
}
