/*
 * Lets a site dialog create site geometry. Under MAPLINK it adds three toolbar buttons that
 * digitize a point, line or polygon and tie each new feature to the open site through FID_SITE. A
 * click passes the target class name and the site FID into an application interaction. That
 * interaction digitizes, updates the new features, refreshes the views and opens a dialog on them.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;

/// <summary>
/// Separate PlugIn for dhSitePoint => <see cref="DhSiteDialogPlugin" />
/// </summary>
internal class DhSiteDialogPlugin : DialogPlugIn
{
    /// <summary>
    /// Created once per plug-in instance and reused whenever the toolbar is initialised.
    /// </summary>
    private ToolBarButton digiSitePO = new ToolBarButton();
    private ToolBarButton digiSiteLI = new ToolBarButton();
    private ToolBarButton digiSiteCA = new ToolBarButton();

    /// <summary>
    /// Constructor
    /// </summary>
    public DhSiteDialogPlugin()
    {
        new DhNetworkAreaLocator(this);
    }

    /// <summary>
    /// Checks if the license is available
    /// </summary>
    /// <returns></returns>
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
    /// Add tool bar buttons
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public override void OnInitToolBar(object sender, ToolBarEventArgs e)
    {
        // Outside MAPLINK, even the base toolbar initialisation is skipped.
        if (ProductInfo.CurrentlyRunning != Product.MAPLINK)
        {
            return;
        }
        
        base.OnInitToolBar(sender, e);

        e.ToolBar.Buttons.Add(digiSitePO, "Point", Resources.DhSiteDialogPlugin_DigitizePoints);
        // Removing the handler before adding it keeps one handler per button if OnInitToolBar runs
        // again; otherwise one click could digitize twice.
        digiSitePO.Click -= DigitizePoint_Click;
        digiSitePO.Click += DigitizePoint_Click;
        e.ToolBar.Buttons.Add(digiSiteLI, "LineString", Resources.DhSiteDialogPlugin_DigitizeLines);
        digiSiteLI.Click -= DigitizeLine_Click;
        digiSiteLI.Click += DigitizeLine_Click;
        e.ToolBar.Buttons.Add(digiSiteCA, "CompoundPolygon", Resources.DhSiteDialogPlugin_DigitizePolygons);
        digiSiteCA.Click -= DigitizePolygon_Click;
        digiSiteCA.Click += DigitizePolygon_Click;
    }

    /// <summary>
    /// Digitize Point
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DigitizePoint_Click(object sender, EventArgs e)
    {
        DigitizeElement("DH_SITE_POINT");
    }

    /// <summary>
    /// Digitize Line
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DigitizeLine_Click(object sender, EventArgs e)
    {
        DigitizeElement("DH_SITE_LINE");
    }

    /// <summary>
    /// Digitize Polygon
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DigitizePolygon_Click(object sender, EventArgs e)
    {
        DigitizeElement("DH_SITE_POLYGON");
    }

    /// <summary>
    /// Digitize a element
    /// </summary>
    /// <param name="featureClassType"></param>
    private void DigitizeElement(string featureClassType)
    {
        try
        {
            // Nothing starts unless the map reports itself connected.
            if (!Document.Map.IsConnected(true)) return;

            var useSketchLine = true;
            var siteFid = Dialog.Record.Fid();

            // The order matters: InteractionDigitize reads index 0 as the class name, 1 as the
            // sketch flag and 2 as the site FID.
            object[] dat = { featureClassType, useSketchLine, siteFid };

            // The application runs InteractionDigitize with this array as e.Data. Any exception
            // raised while starting it is swallowed by the empty catch.
            Application.Interaction(InteractionDigitize, dat);
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Digitize interaction
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InteractionDigitize(object sender, InteractionEventArgs e)
    {
        var data = e.Data as object[];

        var featureClassType = data[0].ToString();
        var useSketchLine = (bool)data[1];
        var fidSite = (long)data[2];

        // A site FID of 0 stops the interaction before any digitizing.
        if (fidSite.Equals(0))
        {
            return;
        }

        var featureClass = Document.Connection.FeatureClasses[featureClassType];

        // An unknown class name ends the interaction without a message.
        if (featureClass == null) return;

        //Digitize a record
        var fList = Document.Map.DigitizeFeatures(featureClass, featureClass.Type,
            string.Format(Resources.DigitizeFeatures_Digitize, featureClass.Caption), null, !useSketchLine);

        // DigitizeFeatures got !useSketchLine, which is false for every call from DigitizeElement.
        // An empty result only refreshes the record.
        if (fList.Count == 0)
        {
            Dialog.Record.Refresh();
            return;
        }

        //Search children - usually a feature
        foreach (var feature in fList)
        {
            // Only features of the requested class are updated, though OpenDialog still gets the
            // whole list. For example, the polygon button targets DH_SITE_POLYGON; if that class
            // is Compound, each new feature gets the site FID and IS_MAIN_SURFACE false.
            if (feature.FeatureClass.Equals(featureClass))
            {
                // The copy is needed because a foreach variable cannot be passed by ref to
                // UpdateFeature.
                var f = feature;

                //Set fid
                f.Attributes["FID_SITE"].Value = fidSite;
                //Compound features are not the main surface
                if (feature.FeatureClass.Type == FeatureClassType.Compound)
                {
                    f.Attributes["IS_MAIN_SURFACE"].Value = false;
                }
           
                //Update feature
                featureClass.UpdateFeature(ref f);
            }
        }

        // The site dialog is activated and the document and dialog refreshed before a dialog opens
        // on the digitized features.
        Dialog.Activate();

        Document.Refresh();
        Dialog.Refresh();

        //Dialog
        Document.OpenDialog(fList);
    }
}
