/*
 * Adds map-pick buttons and a coordinate label to a fitting dialog. The constructor attaches a
 * network-area locator, dialog calculations and a coordinate extension to this plugin, then hooks
 * Load, ModeChanged and RecordChecking. Load looks up the optional hydraulic-node, static-node and
 * site buttons, records which exist, sets their icon and wires their clicks. ModeChanged enables
 * them only in Browse mode under the Desktop product. Each click lets
 * FormularMapSelectInteractions pick a node or site for the current feature and then refreshes the
 * dialog.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.LogicalTopology;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Controllers;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    internal class DhFittingDialogPlugin : DialogPlugIn
    {
        private ILog logger;
        /// <summary>
        /// True only when ProductInfo reports the Desktop product; checked on every mode change
        /// while in Browse mode.
        /// </summary>
        private bool isMapConnect = false; 

        // First Button FormularMapChoose
        private const string btnMapSelectHydraulicNodeName = "$DHMAPSELECTHYDRAULICNODE";
        private Button btnMapSelectHydraulicNode;
        /// <summary>
        /// Set in Load; each use of the matching button is guarded by this flag, so forms without
        /// that control never cause access to a null field.
        /// </summary>
        private bool btnMapSelectHydraulicNodeExists = false;

        // Second Button FormularMapChoose
        private const string btnMapSelectStaticNodeName = "$DHMAPSELECTSTATICNODE";
        private Button btnMapSelectStaticNode;
        private bool btnMapSelectStaticNodeExists = false;

        // Third Button FormularMapChoose
        private const string btnMapSelectSiteName = "$DHMAPSELECTSITE";
        private Button btnMapSelectSite;
        private bool btnMapSelectSiteExists = false;

        /// <summary>
        /// Coordinate helper; Load initialises its controls and every record check reloads its
        /// label.
        /// </summary>
        private BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        public DhFittingDialogPlugin()
        {
            // The locator and the calculations both receive this plugin; neither is kept as a
            // field here.
            var dhNetworkAreaLocator = new DhNetworkAreaLocator(this);
            var dialogCalculations = new DhDialogCalculations(this);
            dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "DH_POINT", "FID_ATTR", "FID");
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(DhFittingDialogPlugin_RecordChecking);
            Load += new EventHandler(DhFittingDialogPlugin_Load);
            // ModeChanged drives the button enablement that Load's lookups make possible.
            ModeChanged += new EventHandler(PlugIn_ModeChanging);

            // Check if PlugIn is started in an AutoCAD-Map product -> then the tool is enabled      
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Desktop)
                isMapConnect = true;
        }

        /// <summary>
        /// Sealed, so the licence decision cannot be overridden further down the hierarchy.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = GetType().Assembly;
            // The product name is the Product value of the first AssemblyProductAttribute on this
            // assembly.
            var productAttr = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            var product = ProductManager.GetInstance().GetProductByName(productAttr);

            // A null title is passed when the product lookup finds nothing; the method returns
            // whatever the licence manager reports.
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(asm, product?.Title, BELDERIX.IM.CH.DistrictHeating.Properties.Resources.genModulName);
        }

        private void DhFittingDialogPlugin_Load(object sender, EventArgs e)
        {
            // Runs before the button lookups, so the coordinate controls are ready first.
            dialogPlugInCoordinatesExtension.InitControls();

            // The logger only exists after Load, and every click handler hands it to
            // FormularMapSelectInteractions.
            logger = log4net.LogManager.GetLogger(this.GetType());

            // First Button FormularMapChoose
            if (!Dialog.Controls.Contains(btnMapSelectHydraulicNodeName))
            {
                btnMapSelectHydraulicNodeExists = false;
            }
            else
            {
                btnMapSelectHydraulicNodeExists = true;
                btnMapSelectHydraulicNode = Dialog.Controls.ApiItem(btnMapSelectHydraulicNodeName) as Button;
                btnMapSelectHydraulicNode.Desktop.Image = TiffFactory.GetImage(TiffNames.mapChooseEntity);

                btnMapSelectHydraulicNode.Click += BtnMapSelectHydraulicNode_Click;
            }

            // Second Button FormularMapChoose
            if (!Dialog.Controls.Contains(btnMapSelectStaticNodeName))
            {
                btnMapSelectStaticNodeExists = false;
            }
            else
            {
                btnMapSelectStaticNodeExists = true;
                btnMapSelectStaticNode = Dialog.Controls.ApiItem(btnMapSelectStaticNodeName) as Button;
                btnMapSelectStaticNode.Desktop.Image = TiffFactory.GetImage(TiffNames.mapChooseEntity);

                btnMapSelectStaticNode.Click += BtnMapSelectStaticNode_Click;
            }

            // Third Button FormularMapChoose
            if (!Dialog.Controls.Contains(btnMapSelectSiteName))
            {
                btnMapSelectSiteExists = false;
            }
            else
            {
                btnMapSelectSiteExists = true;
                btnMapSelectSite = Dialog.Controls.ApiItem(btnMapSelectSiteName) as Button;
                btnMapSelectSite.Desktop.Image = TiffFactory.GetImage(TiffNames.mapChooseEntity);

                btnMapSelectSite.Click += BtnMapSelectSite_Click;
            }
        }

        /// <summary>
        /// In Browse mode each existing button is enabled exactly when running under Desktop. In
        /// any other mode each existing button is disabled. For example, Browse under a non-Desktop
        /// product gives all three disabled.
        /// </summary>
        private void PlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Browse)
            {
                if (isMapConnect)
                {
                    if (btnMapSelectHydraulicNodeExists)
                    {
                        btnMapSelectHydraulicNode.Enabled = true;
                    }

                    if (btnMapSelectStaticNodeExists)
                    {
                        btnMapSelectStaticNode.Enabled = true;
                    }

                    if (btnMapSelectSiteExists)
                    {
                        btnMapSelectSite.Enabled = true;
                    }
                }
                else
                {
                    if (btnMapSelectHydraulicNodeExists)
                    {
                        btnMapSelectHydraulicNode.Enabled = false;
                    }

                    if (btnMapSelectStaticNodeExists)
                    {
                        btnMapSelectStaticNode.Enabled = false;
                    }

                    if (btnMapSelectSiteExists)
                    {
                        btnMapSelectSite.Enabled = false;
                    }
                }
            }
            else
            {
                if (btnMapSelectHydraulicNodeExists)
                {
                    btnMapSelectHydraulicNode.Enabled = false;
                }

                if (btnMapSelectStaticNodeExists)
                {
                    btnMapSelectStaticNode.Enabled = false;
                }

                if (btnMapSelectSiteExists)
                {
                    btnMapSelectSite.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Keeps the coordinate label current on each record check.
        /// </summary>
        private void DhFittingDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        private void BtnMapSelectHydraulicNode_Click(object sender, EventArgs e)
        {

            // The current record's FID selects the feature from the dialog's feature class; that
            // feature, the application and the logger go to the interaction.
            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // The chosen hydraulic node is stored in the FID_HYDRAULIC_NODE column.
            ctr.MapChooseHydraulicNode("FID_HYDRAULIC_NODE");

            // Refresh shows what the selection stored, and Activate makes the dialog active again
            // after the map interaction.
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectStaticNode_Click(object sender, EventArgs e)
        {

            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Same sequence for the static node, targeting FID_STATIC_NODE.
            ctr.MapChooseStaticNode("FID_STATIC_NODE");

            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectSite_Click(object sender, EventArgs e)
        {

            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Same sequence for the site, targeting FID_SITE.
            ctr.MapChooseSite("FID_SITE");

            Dialog.Refresh();
            Dialog.Activate();
        }
    }
}
