/*
 * Dialog plug-in for fixture records. It attaches a coordinates extension and network-area and
 * calculation helpers when it is built. Once the dialog loads, it wires up to three optional
 * map-pick buttons. Load looks each button up by control name, records whether it exists, gives it
 * the Pick image and subscribes its click handler. ModeChanged enables the buttons that exist only
 * in Query mode while running inside Map, and disables them otherwise. Each click runs one map
 * pick for the current record's feature against a named field, then refreshes and reactivates the
 * dialog.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.API.Functions;

using BELDERIX.IM.CH.DistrictHeating.Properties;

using Autodesk.Map.IM.ImageResources.Tiff;

using ProductInfo = Autodesk.Map.IM.Config.ProductInfo;

using _Product_ = Autodesk.Map.IM.Config.Product;
using System.Linq;


using System.Reflection;

using BELDERIX.API.Core.Products;

using BELDERIX.IM.CH.DistrictHeating.Controllers;


namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    class DhFixtureDialogPlugin : DialogPlugIn
    {
        /// <summary>
        /// Assigned in Load, not in the constructor, so it is null until the dialog loads; the
        /// click handlers that pass it on are subscribed only in Load, so they always see it set.
        /// </summary>
        log4net.ILog logger;

        //Map
        private bool isMapConnect;

        /// <summary>
        /// Control name looked up in Dialog.Controls; the form layout decides whether such a button
        /// exists, so every use of the button below is guarded.
        /// </summary>
        private const string btnMapSelectHydraulicNodeName = "$DHMAPSELECTHYDRAULICNODE";
        /// <summary>
        /// Stays null unless Load found the control; only read after checking the matching Exists
        /// flag.
        /// </summary>
        private Button btnMapSelectHydraulicNode;
        /// <summary>
        /// Its false default keeps ModeChanged from touching a null button when the control is
        /// missing or the mode changes before Load has run.
        /// </summary>
        private bool btnMapSelectHydraulicNodeExists = false;

        /// <summary>
        /// Same lookup-and-guard scheme as the hydraulic node button, for the static node pick.
        /// </summary>
        private const string btnMapSelectStaticNodeName = "$DHMAPSELECTSTATICNODE";
        private Button btnMapSelectStaticNode;
        private bool btnMapSelectStaticNodeExists = false;

        /// <summary>
        /// Same scheme again for the site pick; this one is handled last in Load.
        /// </summary>
        private const string btnMapSelectSiteName = "$DHMAPSELECTSITE";
        private Button btnMapSelectSite;
        private bool btnMapSelectSiteExists = false;

        /// <summary>
        /// Dialog plugin to handle the coordinates list and map selection.
        /// </summary>
        DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Only creates helpers and subscribes events here; every control lookup waits for Load,
        /// where Dialog.Controls is queried.
        /// </summary>
        public DhFixtureDialogPlugin() : base()
        {
            // Each helper is handed this plug-in and is not stored in a field of this class.
            DhNetworkAreaLocator networkAreaLocator = new DhNetworkAreaLocator(this);
            DhDialogCalculations dialogCalculations = new DhDialogCalculations(this);
            // Passes "DH_POINT", "FID_ATTR" and "FID" as given; the instance is kept because Load
            // calls InitControls on it and each record check calls ReloadLabel.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "DH_POINT", "FID_ATTR", "FID");

            this.RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(this.DhFixtureDialogPlugin_RecordChecking);
            this.Load += DhFixtureDialogPlugin_Load;
            this.ModeChanged += PlugIn_ModeChanging;

            // Checked once per plug-in instance; isMapConnect then decides whether Query mode may
            // enable the pick buttons.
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

        private void DhFixtureDialogPlugin_Load(object sender, EventArgs e)
        {
            // Runs first in Load, before the logger exists and before any pick button is wired.
            dialogPlugInCoordinatesExtension.InitControls();

            logger = log4net.LogManager.GetLogger(this.GetType());
            // Each of the three buttons follows the same steps: if the control is absent, its
            // field stays null and its flag false; if present, it is fetched, given the Pick image
            // and gets its click handler.
            if (!this.Dialog.Controls.Contains(btnMapSelectHydraulicNodeName))
            {
                btnMapSelectHydraulicNodeExists = false;
            }
            else
            {
                btnMapSelectHydraulicNodeExists = true;
                // The named control is expected to be a Button; for any other type the as-cast
                // yields null and the next line throws.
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
                // This return is harmless only because the site button is the last step; code
                // added after this block would be skipped whenever that control is missing.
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
            // Example: Query mode inside Map enables every existing button; Query mode in another
            // product, or any other mode even inside Map, disables them all.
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
        private void DhFixtureDialogPlugin_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // The event args are not read, so this handler never cancels the check; it only
            // reloads the coordinates label.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        /// <summary>
        /// Handles the map selection of the hydraulic node.
        /// </summary>
        private void BtnMapSelectHydraulicNode_Click(object sender, EventArgs e)
        {
            // Fetches the feature for the current record's Fid from the dialog's feature class, so
            // a record must be loaded when the button is clicked.
            var common = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // The string names the record field this pick works on.
            common.MapChooseHydraulicNode("FID_HYDRAULIC_NODE");
            // Refresh follows the pick so the dialog redraws from the current data; Activate then
            // returns focus to the dialog.
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectStaticNode_Click(object sender, EventArgs e)
        {
            // Same sequence as the hydraulic node pick, aimed at the FID_STATIC_NODE field.
            var common = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            common.MapChooseStaticNode("FID_STATIC_NODE");
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void BtnMapSelectSite_Click(object sender, EventArgs e)
        {
            // Same sequence again, aimed at the FID_SITE field.
            var common = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            common.MapChooseSite("FID_SITE");
            Dialog.Refresh();
            Dialog.Activate();
        }
    }
}
