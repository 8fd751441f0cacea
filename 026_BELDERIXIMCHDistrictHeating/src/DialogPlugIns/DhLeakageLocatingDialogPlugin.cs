/*
 * Dialog plug-in for leakage-locating records. At construction it attaches network-area and
 * calculation helpers and a coordinates extension. When the dialog loads, up to three optional
 * map-pick buttons are found by name, flagged as present, given the Pick image and subscribed. On
 * every mode change, the present buttons are enabled only for Query mode inside Map. A click picks
 * from the map for the current record's feature into a named field, then refreshes and reactivates
 * the dialog, while each record check reloads the coordinates label.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating;
using BELDERIX.IM.CH.DistrictHeating.Controllers;

using BELDERIX.IM.CH.DistrictHeating.Properties;

using BELDERIX.IM.CH.DistrictHeating.Functions;

using ProductInfo = Autodesk.Map.IM.Config.ProductInfo;
using _Product_ = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    class DhLeakageLocatingDialogPlugin: DialogPlugIn
    {
        /// <summary>
        /// Set in Load; until then it is null, and the click handlers that pass it along only exist
        /// after Load.
        /// </summary>
        log4net.ILog logger;

        //Map
        private bool isMapConnect;

        /// <summary>
        /// Name of a control the dialog may or may not contain; all uses of its button are guarded
        /// by the flag below.
        /// </summary>
        private const string btnMapSelectHydraulicNodeName = "$DHMAPSELECTHYDRAULICNODE";
        /// <summary>
        /// Null unless Load found the control.
        /// </summary>
        private Button btnMapSelectHydraulicNode;
        /// <summary>
        /// False by default so ModeChanged never dereferences the button while it is missing or not
        /// yet looked up.
        /// </summary>
        private bool btnMapSelectHydraulicNodeExists = false;

        /// <summary>
        /// Static node pick button, same handling as the hydraulic node button.
        /// </summary>
        private const string btnMapSelectStaticNodeName = "$DHMAPSELECTSTATICNODE";
        private Button btnMapSelectStaticNode;
        private bool btnMapSelectStaticNodeExists = false;

        /// <summary>
        /// Site pick button, the last one wired in Load.
        /// </summary>
        private const string btnMapSelectSiteName = "$DHMAPSELECTSITE";
        private Button btnMapSelectSite;
        private bool btnMapSelectSiteExists = false;

        /// <summary>
        /// Dialog plugin to handle the coordinates list and map selection.
        /// </summary>
        DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Only sets up helpers and event subscriptions; Dialog.Controls is first queried in Load.
        /// </summary>
        public DhLeakageLocatingDialogPlugin() : base()
        {
            // Both helpers receive this plug-in at construction and are not stored in fields of
            // this class.
            DhNetworkAreaLocator networkAreaLocator = new DhNetworkAreaLocator(this);
            DhDialogCalculations dialogCalculations = new DhDialogCalculations(this);

            // The table and field names are passed as given; the instance is reused by Load
            // (InitControls) and by each record check (ReloadLabel).
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "DH_POINT", "FID_ATTR", "FID");

            this.RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(DhLeakageLocatingDialogPlugin_RecordChecking);
            this.Load += DhLeakageLocatingDialogPlugin_Load;
            this.ModeChanged += PlugIn_ModeChanging;

            // Checked once; the resulting flag gates whether Query mode enables the pick buttons.
            if (ProductInfo.CurrentlyRunning == _Product_.Map)
            {
                isMapConnect = true;
            }
            
        }

        /// <summary>
        /// Checks licenses for diese Plugin.
        /// </summary>
        /// <returns>
        /// <see cref="true"/> if license is given, otherwise <see cref="false"/>
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            // get Product-Name      
            string _Product_ = this.GetType().Assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // get Title
            string _Title_ = ProductManager.GetInstance().GetProductByName(_Product_)?.Title;
            // activate license
            return LicenseManager.GetInstance().ActivateLicenseV4(this.GetType().Assembly, _Title_, Properties.Resources.genModulName, false, false);
        }

        private void DhLeakageLocatingDialogPlugin_Load(object sender, EventArgs e)
        {
            // Coordinates controls are initialised first, before the logger and the pick buttons.
            dialogPlugInCoordinatesExtension.InitControls();

            logger = log4net.LogManager.GetLogger(this.GetType());
            // For each button: if the control is missing, leave the field null and the flag false;
            // otherwise fetch it, set the Pick image and hook its click.
            if (!this.Dialog.Controls.Contains(btnMapSelectHydraulicNodeName))
            {
                btnMapSelectHydraulicNodeExists = false;
            }
            else
            {
                btnMapSelectHydraulicNodeExists = true;
                // Relies on the named control being a Button; any other type makes the as-cast
                // return null and the next line throw.
                btnMapSelectHydraulicNode = this.Dialog.Controls.ApiItem(btnMapSelectHydraulicNodeName) as Button;
                btnMapSelectHydraulicNode.Desktop.Image = TiffFactory.GetImage(TiffNames.Pick, true);
                btnMapSelectHydraulicNode.Click += BtnMapSelectHydraulicNode_Click;
            }

            if (!this.Dialog.Controls.Contains(btnMapSelectStaticNodeName))
            {
                btnMapSelectStaticNodeExists = false;
            }
            else
            {
                btnMapSelectStaticNodeExists = true;
                btnMapSelectStaticNode = this.Dialog.Controls.ApiItem(btnMapSelectStaticNodeName) as Button;
                btnMapSelectStaticNode.Desktop.Image = TiffFactory.GetImage(TiffNames.Pick, true);
                btnMapSelectStaticNode.Click += BtnMapSelectStaticNode_Click;
            }

            if (!this.Dialog.Controls.Contains(btnMapSelectSiteName))
            {
                btnMapSelectSiteExists = false;
                // Safe to return here only because site wiring is the last step; code added after
                // it would not run when that control is absent.
                return;
            }

            btnMapSelectSiteExists = true;
            btnMapSelectSite = this.Dialog.Controls.ApiItem(btnMapSelectSiteName) as Button;
            btnMapSelectSite.Desktop.Image = TiffFactory.GetImage(TiffNames.Pick, true);
            btnMapSelectSite.Click += BtnMapSelectSite_Click;
        }

        /// <summary>
        /// Handles the ModeChanging Event of the Plugin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlugIn_ModeChanging(object sender, EventArgs e)
        {
            // Example: entering Query mode inside Map enables the present buttons; Query mode
            // elsewhere, or Edit-type modes anywhere, disable them.
            if (this.Dialog.Mode == DialogMode.Query)
            {
                //Im Abfragemodus Wenn Map-Programm verbunden ist Button-Enabling Status: true, umgekehrt false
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
                //Im anderen Modus Map-Button-Enabling Status: false, unabängig von der Verbindungsstatus der Map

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
        /// Handles the RecordChecking event for a cancelable record check.
        /// </summary>
        private void DhLeakageLocatingDialogPlugin_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // Ignores the event args and never cancels the check; the only effect is reloading the
            // coordinates label.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        /// <summary>
        /// Handles the map selection of the hydraulic node.
        /// </summary>
        private void BtnMapSelectHydraulicNode_Click(object sender, EventArgs e)
        {
            // Uses the current record's Fid to fetch its feature, so clicking requires a record
            // loaded in the dialog.
            var common = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // The string is the record field this pick works on.
            common.MapChooseHydraulicNode("FID_HYDRAULIC_NODE");
            // Refresh after the pick so the dialog shows the current data; Activate then returns
            // focus to it.
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectStaticNode_Click(object sender, EventArgs e)
        {
            // Same sequence as the hydraulic node pick, for FID_STATIC_NODE.
            var common = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            common.MapChooseStaticNode("FID_STATIC_NODE");
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectSite_Click(object sender, EventArgs e)
        {
            // Same sequence for FID_SITE.
            var common = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            common.MapChooseSite("FID_SITE");
            Dialog.Refresh();
            Dialog.Activate();
        }
    }
}
