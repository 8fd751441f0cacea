/*
 * Adds map-pick buttons and a coordinate label to an armature dialog. The constructor wires the
 * plugin's Load, ModeChanged and RecordChecking events. Load then looks for up to three optional
 * pick buttons on the form, records which ones exist, gives each an icon and hooks its click.
 * ModeChanged enables the found buttons only in Browse mode and only under the Desktop product.
 * Each click builds a FormularMapSelectInteractions for the current feature, lets it choose a node
 * or site for one FID column, and then refreshes the dialog.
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
    /// <summary>
    /// The licence check is a sealed override, so classes derived from this plugin cannot replace
    /// it.
    /// </summary>
    internal class DhArmatureDialogPlugin : DialogPlugIn
    {
        private ILog logger;
        /// <summary>
        /// Set once in the constructor and true only under the Desktop product; in Browse mode it
        /// decides whether the pick buttons are enabled.
        /// </summary>
        private bool isMapConnect = false; 

        // First Button FormularMapChoose
        private const string btnMapSelectHydraulicNodeName = "$DHMAPSELECTHYDRAULICNODE";
        private Button btnMapSelectHydraulicNode;
        /// <summary>
        /// Each Exists flag is set in Load from the form's control list and guards every later use
        /// of its button, so a missing control is never touched. Until Load runs, all three flags
        /// stay false.
        /// </summary>
        private bool btnMapSelectHydraulicNodeExists = false;

        // Second Button FormularMapChoose
        private const string btnMapSelectStaticNodeName = "$DHMAPSELECTSTATICNODE";
        private Button btnMapSelectStaticNode;
        private bool btnMapSelectStaticNodeExists = false;

        // Third Button FormularMapChoose
        private const string btnMapSelectSiteName = "$DHMAPSELECTSITE";
        private Button btnMapSelectSitet;
        private bool btnMapSelectSiteExists = false;

        /// <summary>
        /// Shows coordinates for the record; Load initialises its controls and every record check
        /// reloads its label.
        /// </summary>
        private BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        public DhArmatureDialogPlugin()
        {
            // Both helpers receive this plugin, and this class keeps no reference to either of
            // them.
            var dhNetworkAreaLocator = new DhNetworkAreaLocator(this);
            var dialogCalculations = new DhDialogCalculations(this);
            // Built in the constructor so that it already exists when Load calls InitControls on
            // it.
            dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "DH_POINT", "FID_ATTR", "FID");
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(DhArmatureDialogPlugin_RecordChecking);
            Load += new EventHandler(DhArmatureDialogPlugin_Load);
            ModeChanged += new EventHandler(PlugIn_ModeChanging);

            // Check if PlugIn is started in an AutoCAD-Map product -> then the tool is enabled      
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Desktop)
                isMapConnect = true;
        }

        /// <summary>
        /// Reads the assembly's product name, looks that product up, and asks the licence manager
        /// to activate a licence for this module.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = GetType().Assembly;
            // Takes the Product value of the first AssemblyProductAttribute found on the assembly.
            var productAttr = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            var product = ProductManager.GetInstance().GetProductByName(productAttr);

            // When no product of that name is known, product?.Title passes null as the title; the
            // licence manager's answer is returned unchanged.
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(asm, product?.Title, BELDERIX.IM.CH.DistrictHeating.Properties.Resources.genModulName);
        }

        private void DhArmatureDialogPlugin_Load(object sender, EventArgs e)
        {
            // The coordinate controls are set up before the pick buttons are looked up.
            dialogPlugInCoordinatesExtension.InitControls();

            // The logger is created here rather than in the constructor, so the click handlers
            // depend on Load having run first.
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
                btnMapSelectSitet = Dialog.Controls.ApiItem(btnMapSelectSiteName) as Button;
                btnMapSelectSitet.Desktop.Image = TiffFactory.GetImage(TiffNames.mapChooseEntity);

                btnMapSelectSitet.Click += BtnMapSelectSite_Click;
            }
        }

        /// <summary>
        /// Enablement works as follows: Browse mode under Desktop enables every found button,
        /// Browse mode under another product disables them, and any mode other than Browse disables
        /// them even under Desktop.
        /// </summary>
        private void PlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Browse)
            {
                if (isMapConnect)
                {
                    if(btnMapSelectHydraulicNodeExists)
                    {
                        btnMapSelectHydraulicNode.Enabled = true;
                    }

                    if(btnMapSelectStaticNodeExists)
                    {
                        btnMapSelectStaticNode.Enabled = true;
                    }

                    if(btnMapSelectSiteExists)
                    {
                        btnMapSelectSitet.Enabled = true;
                    }
                }
                else
                {
                    if(btnMapSelectHydraulicNodeExists)
                    {
                        btnMapSelectHydraulicNode.Enabled = false;
                    }

                    if(btnMapSelectStaticNodeExists)
                    {
                        btnMapSelectStaticNode.Enabled = false;
                    }

                    if(btnMapSelectSiteExists)
                    {
                        btnMapSelectSitet.Enabled = false;
                    }
                }


            }
            else
            {
                if(btnMapSelectHydraulicNodeExists)
                {
                    btnMapSelectHydraulicNode.Enabled = false;
                }

                if(btnMapSelectStaticNodeExists)
                {
                    btnMapSelectStaticNode.Enabled = false;
                }

                if(btnMapSelectSiteExists)
                {
                    btnMapSelectSitet.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs on every record check so the coordinate label follows the current record.
        /// </summary>
        private void DhArmatureDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        private void BtnMapSelectHydraulicNode_Click(object sender, EventArgs e)
        {

            // Fetches the current feature by the record's FID from the dialog's feature class and
            // hands it to the interaction, together with the application and the logger.
            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // The argument names the column that receives the chosen hydraulic node.
            ctr.MapChooseHydraulicNode("FID_HYDRAULIC_NODE");

            // Refresh re-reads the dialog so a value set by the pick is shown, and Activate
            // returns to the dialog after the map interaction.
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectStaticNode_Click(object sender, EventArgs e)
        {

            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Same flow as the hydraulic-node click, with the static-node method writing into
            // FID_STATIC_NODE.
            ctr.MapChooseStaticNode("FID_STATIC_NODE");

            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectSite_Click(object sender, EventArgs e)
        {

            var ctr = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Same flow again; the chosen site is written into FID_SITE.
            ctr.MapChooseSite("FID_SITE");

            Dialog.Refresh();
            Dialog.Activate();
        }
    }
}
