/*
 * Adds map-pick buttons and a coordinate label to a feeder dialog. The constructor attaches a
 * network-area locator and a coordinate extension and hooks Load, ModeChanged and RecordChecking;
 * unlike the armature and fitting plugins, it creates no dialog-calculation helper. Load finds the
 * optional hydraulic-node, static-node and site buttons, remembers which exist and wires their
 * clicks. Each click runs a map selection for the current feature against one FID column and then
 * refreshes the dialog. The buttons are usable only in Browse mode under the Desktop product.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Controllers;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    internal class DhFeederDialogPlugin : DialogPlugIn
    {
        private ILog logger;
        /// <summary>
        /// Fixed at construction: true only when the running product is Desktop, which is the sole
        /// case in which Browse mode enables the buttons.
        /// </summary>
        private bool isMapConnect = false;

        // First Button FormularMapChoose
        private const string btnMapSelectHydraulicNodeName = "$DHMAPSELECTHYDRAULICNODE";
        private Button btnMapSelectHydraulicNode;
        /// <summary>
        /// The existence flags default to false, so a ModeChanged that arrives before Load, or on a
        /// form without the control, leaves the button fields untouched.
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
        /// Keeps the coordinate label in step with the record; Load calls InitControls on it and
        /// each record check calls ReloadLabel.
        /// </summary>
        private BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        public DhFeederDialogPlugin()
        {
            // The locator is given this plugin and is not stored in this class.
            var dhNetworkAreaLocator = new DhNetworkAreaLocator(this);
            dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "DH_POINT", "FID_ATTR", "FID");
            RecordChecking += new RecordCheckingEventHandler(DhFeederDialogPlugin_RecordChecking);
            Load += new EventHandler(DhFeederDialogPlugin_Load);
            ModeChanged += new EventHandler(PlugIn_ModeChanging);

            // Check if PlugIn is started in an AutoCAD-Map product -> then the tool is enabled      
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Desktop)
                isMapConnect = true;
        }

        /// <summary>
        /// The licence result comes from the licence manager, keyed by this assembly, the product
        /// title found under its product name, and the module name resource.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = GetType().Assembly;
            var productAttr = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // The product is looked up by the name read from the assembly attribute; if it is not
            // found, the null-conditional below passes a null title.
            var product = ProductManager.GetInstance().GetProductByName(productAttr);

            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(asm, product?.Title, BELDERIX.IM.CH.DistrictHeating.Properties.Resources.genModulName);
        }

        private void DhFeederDialogPlugin_Load(object sender, EventArgs e)
        {
            // Coordinate controls are initialised first, then the logger is created and the
            // buttons are resolved.
            dialogPlugInCoordinatesExtension.InitControls();

            // The click handlers pass this logger on, so they rely on Load having run before any
            // button is pressed.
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
        /// Three outcomes: Browse mode with Desktop enables each existing button, Browse mode
        /// without Desktop disables them, and every other mode disables them.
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
        /// Reloads the coordinate label whenever a record is checked.
        /// </summary>
        private void DhFeederDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        private void BtnMapSelectHydraulicNode_Click(object sender, EventArgs e)
        {

            // The feature shown in the dialog is loaded by its FID and passed with the
            // application, the feature class and the logger to the interaction.
            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // FID_HYDRAULIC_NODE is the column the selection writes the chosen hydraulic node to.
            ctr.MapChooseHydraulicNode("FID_HYDRAULIC_NODE");

            // The dialog is refreshed so a value stored by the selection appears, then activated
            // again after the map interaction.
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectStaticNode_Click(object sender, EventArgs e)
        {

            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Static-node pick, writing into FID_STATIC_NODE; the rest matches the hydraulic-node
            // handler.
            ctr.MapChooseStaticNode("FID_STATIC_NODE");

            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectSite_Click(object sender, EventArgs e)
        {

            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Site pick, writing into FID_SITE; the rest matches the other two handlers.
            ctr.MapChooseSite("FID_SITE");

            Dialog.Refresh();
            Dialog.Activate();
        }
    }
}
