using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;
using log4net;
using BELDERIX.IM.CH.DistrictHeating.Controllers;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Separate PlugIn for dhSegmentSurface => <see cref="DhSegmentSurfaceDialogPlugin" />
/// </summary>
internal class DhSegmentSurfaceDialogPlugin : DialogPlugIn
{
    private ILog logger;

    /// <summary>
    /// If isMapConnected a button should be displayed and the segment can be selected from the map
    /// </summary>
    private bool isMapConnect;
    
    private const string btnMapSelectSegmentName = "$DHMAPSELECTSEGMENT";
    private Button btnMapSelectSegment;
    private bool btnMapSelectSegmentExists;


    public DhSegmentSurfaceDialogPlugin()
    {
        // Unlike the other plug-ins, no network area locator is attached here.
        Load += Plugin_Load;
        ModeChanged += PlugIn_ModeChanging;

        // The segment button can only be enabled when running under MAPLINK.
        if (ProductInfo.CurrentlyRunning == Product.MAPLINK)
        {
            isMapConnect = true;
        }
    }

    public sealed override bool LicenseAvailable()
    {
        var licenseAssembly = GetType().Assembly;
        // Throws when the assembly has no product attribute, because FirstOrDefault then returns
        // null.
        var licenseTitle = licenseAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        var products = BELDERIX.API.Core.Products.ProductManager.GetInstance();
        var product = products.GetProductByName(licenseTitle);
        var title = product?.Title;


        return LicenseManager.GetInstance().ActivateLicenseV4(licenseAssembly, title, Resources.genModulName, false, false);
    }

    private void Plugin_Load(object sender, EventArgs e)
    {
        // The logger is first set on Load; clicks on the segment button rely on it.
        logger = LogManager.GetLogger(GetType());
        

        //Check if control exists
        if (!Dialog.Controls.Contains(btnMapSelectSegmentName))
        {
            // The flag guards every later use of btnMapSelectSegment, which stays null when the
            // dialog lacks the control.
            btnMapSelectSegmentExists = false;
            return;
        }

        btnMapSelectSegmentExists = true;

        //Get buttons from dialog
        btnMapSelectSegment = Dialog.Controls.ApiItem(btnMapSelectSegmentName) as Button;

        //Set button images
        btnMapSelectSegment.Desktop.Image = TiffFactory.GetImage(TiffNames.BeldeRixArrowPoint, true, false); 

        //Add eventhandler
        btnMapSelectSegment.Click += BtnMapSelectSegment_Click;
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
            // Enabled only in edit mode and only under a map-connected product.
            if (isMapConnect)
            {
                if (btnMapSelectSegmentExists)
                    btnMapSelectSegment.Enabled = true;
            }
            else
            {
                if (btnMapSelectSegmentExists)
                    btnMapSelectSegment.Enabled = false;
            }
        }
        else
        {
            if (btnMapSelectSegmentExists)
                btnMapSelectSegment.Enabled = false;
        }
    }

    /// <summary>
    /// Segment selected on the map
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnMapSelectSegment_Click(object sender, EventArgs e)
    {
        // The controller acts on the feature of the current record, found by its FID.
        var controller = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, 
            Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

        // The chosen segment goes into FID_SEGMENT; refresh shows the value and activation returns
        // focus to the dialog.
        controller.MapChooseSegment("FID_SEGMENT");
        Dialog.Refresh();
        Dialog.Activate();
    }
}
