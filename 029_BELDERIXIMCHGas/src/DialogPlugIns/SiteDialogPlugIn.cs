/*
 * Adds site tools to this dialog: three toolbar buttons to digitize a compound polygon, line or
 * point for the current site, and a linked-points tree view rebuilt on every record check. Each
 * button packs a feature class name, a topology flag and the site FID into an array for
 * Application.Interaction, which calls InteractionDigitize. That method digitizes in the map and
 * stamps FID_SITE on the new features. Load captures the tree view reference, and the record-check
 * handler uses it only when the control exists.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Controllers;
using BELDERIX.IM.CH.Gas.Properties;
using log4net;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class SiteDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Image for the CompounpPolygon
        /// </summary>
        private const string
            digiSiteCAIcon = "CompoundPolygon";

        /// <summary>
        /// Image for the LineString
        /// </summary>
        private const string
            digiSiteLIIcon = "LineString";

        /// <summary>
        /// Image for thePointStructure
        /// </summary>
        private const string
            digiSitePOIcon = "PointStructure";

        /// <summary>
        /// The three buttons are created once per plug-in and reused whenever the toolbar is
        /// initialised.
        /// </summary>
        private Autodesk.Map.IM.Forms.ToolBarButton
            digiSiteCA = new Autodesk.Map.IM.Forms.ToolBarButton();

        private Autodesk.Map.IM.Forms.ToolBarButton
            digiSiteLI = new Autodesk.Map.IM.Forms.ToolBarButton();

        private Autodesk.Map.IM.Forms.ToolBarButton
            digiSitePO = new Autodesk.Map.IM.Forms.ToolBarButton();

        private Autodesk.Map.IM.Forms.TreeView
            tvLinkedPoints;

        /// <summary>
        /// Name of the tree view control; forms without it skip all tree view work.
        /// </summary>
        private const string tvLinkedPointsName = "$APITREEVIEWPOINTS";

        public SiteDialogPlugIn() : base()
        {
            this.Load += new EventHandler(SiteDialogPlugIn_Load);
            this.RecordChecking += new RecordCheckingEventHandler(SiteDialogRecordChecking);
        }

        public sealed override bool LicenseAvailable()
        {
            var thisProductCode = GetType().Assembly;
            var productAttribute = thisProductCode.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string product = productAttribute.Product;

            var manager = ProductManager.GetInstance();
            var p = manager.GetProductByName(product);
            string pTitle = p?.Title;

            bool check = LicenseManager.GetInstance()
                .ActivateLicenseV4(thisProductCode, pTitle, Resources.genModulName, false, false);

            return check;
        }

        /// <summary>
        /// Buttons are added only when the running product is Autodesk_Map_IM; otherwise even the
        /// base toolbar setup is skipped.
        /// </summary>
        public override void OnInitToolBar(object sender, Autodesk.Map.IM.Forms.Events.ToolBarEventArgs e)
        {
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Autodesk_Map_IM)
            {
                Autodesk.Map.IM.Forms.ToolBarButton lineButton = new Autodesk.Map.IM.Forms.ToolBarButton();
                base.OnInitToolBar(sender, e);

                // CompoundPolygonbutton
                e.ToolBar.Buttons.Add(digiSiteCA, digiSiteCAIcon, Resources.DialogPlugin_SiteCA_MouseOver);
                // Removing each handler before adding it keeps one subscription even if the
                // toolbar is initialised more than once with the same button objects.
                digiSiteCA.Click -= new System.EventHandler(digiSiteCA_Click);
                digiSiteCA.Click += new System.EventHandler(digiSiteCA_Click);

                // LineStringbutton
                e.ToolBar.Buttons.Add(digiSiteLI, digiSiteLIIcon, Resources.DialogPlugin_SiteLI_MouseOver);
                digiSiteLI.Click -= new System.EventHandler(digiSiteLI_Click);
                digiSiteLI.Click += new System.EventHandler(digiSiteLI_Click);

                // PointStructurebutton
                e.ToolBar.Buttons.Add(digiSitePO, digiSitePOIcon, Resources.DialogPlugin_SitePO_MouseOver);
                digiSitePO.Click -= new System.EventHandler(digiSitePO_Click);
                digiSitePO.Click += new System.EventHandler(digiSitePO_Click);
            }
        }

        /// <summary>
        /// Initializes the Controls on the Load-Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SiteDialogPlugIn_Load(object sender, EventArgs e)
        {
            if (checkIsControlOnForm(tvLinkedPointsName))
            {
                tvLinkedPoints = this.Dialog.Controls.ApiItem(tvLinkedPointsName) as Autodesk.Map.IM.Forms.TreeView;
                // Checkboxes are switched off once here; the tree's contents are filled later on
                // each record check.
                tvLinkedPoints.CheckBoxes = false;
            }
        }

        private void SiteDialogRecordChecking(System.Object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            if (checkIsControlOnForm(tvLinkedPointsName))
            {
                // The tree is rebuilt from the current record's FID on every record check, so it
                // follows navigation between records.
                FillTreeview();
            }
        }

        private void SiteDialogPlugIn_ModeChanging(System.Object sender, System.EventArgs e)
        {
            // Currently empty
        }

        /// <summary>
        /// Starts the Digitization for the CompoundPolygon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void digiSiteCA_Click(Object sender, EventArgs e)
        {
            // If IsConnected(true) returns false, no interaction is started.
            if (this.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            var topology = true;

            // FID of the site

            var fidSite = this.Dialog.Record.Fid();

            // Start the Interaction with the .NET Managed Dialog
            object[] managedData = { "GA_SI_SITE_CA", topology, fidSite };
            // The element order in managedData must match the unpacking in InteractionDigitize:
            // class name, topology flag, site FID.
            Application.Interaction(new Autodesk.Map.IM.Forms.Events.InteractionEventHandler(InteractionDigitize), managedData);
        }

        /// <summary>
        /// Starts the Digitization for the LineString
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void digiSiteLI_Click(Object sender, EventArgs e)
        {
            if (this.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            var topology = true;

            // FID of the site
            var fidSite = this.Dialog.Record.Fid();

            // Start the Interaction with the .NET Managed Dialog
            object[] managedData = { "GA_SI_SITE_L", topology, fidSite };
            // Same flow as the polygon button, targeting GA_SI_SITE_L.
            Application.Interaction(new Autodesk.Map.IM.Forms.Events.InteractionEventHandler(InteractionDigitize), managedData);
        }

        /// <summary>
        /// Starts the Digitization for the PointStructure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void digiSitePO_Click(Object sender, EventArgs e)
        {
            if (this.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            var topology = true;

            // FID of the site
            var fidSite = this.Dialog.Record.Fid();

            // Start the Interaction with the .NET Managed Dialog
            object[] managedData = { "GA_SI_SITE_P", topology, fidSite };
            // Same flow as the polygon button, targeting GA_SI_SITE_P.
            Application.Interaction(new Autodesk.Map.IM.Forms.Events.InteractionEventHandler(InteractionDigitize), managedData);
        }

        private void InteractionDigitize(Object sender, InteractionEventArgs e)
        {
            // The casts rely on the exact element order and types packed by the click handlers.
            object[] data = e.Data as object[];
            string objectClass = data[0].ToString();
            bool topology = (bool)data[1];
            long fidSite = (long)data[2];

            // Check the fid of the site. If fid = 0 -> fail
            if (fidSite.Equals(0L))
            {
                // A zero FID cannot be linked, so the user is told and no digitizing starts.
                Application.MessageBox(Resources.SiteDialogPlugInCouldNotFindConstruction, Resources.genModulName);
                return;
            }

            // Reference to FeatureClass
            FeatureClass featureClass = this.Document.Connection.FeatureClasses[objectClass];

            // Check if FeatureClass is found
            if (featureClass == null)
            {
                // An unknown class name in the packed data stops the interaction with an error
                // message.
                Application.MessageBox(Resources.SiteDialogPlugInInvalidObjectClassError, Resources.genModulName);
                return;
            }

            // Start the Digitization within the Map-Control
            FeatureList featureList = this.Document.Map.DigitizeFeatures(featureClass, featureClass.Type, String.Format(Resources.SiteDialogPlugInPleaseDigitizeFeature, featureClass.Caption.ToString()), null, !topology); 

            // If not digitized
            if (featureList.Count == 0)
            {
                // An empty result refreshes the record and reports that nothing was digitized.
                this.Dialog.Record.Refresh();
                Application.MessageBox(Resources.SiteDialogPlugInNoObjectDigitized, Resources.genModulName);
                return;
            }

            // If digitized, persist the changes within the FID_SITE field
            foreach (Feature digitizedFeature in featureList)
            {
                // Only features of the requested class get FID_SITE set to the site FID and are
                // saved; any other features in the list are left as they were returned.
                if (digitizedFeature.FeatureClass.Equals(featureClass))
                {
                    Feature objToPersist = digitizedFeature;
                    objToPersist.Attributes["FID_SITE"].Value = fidSite;
                    featureClass.UpdateFeature(ref objToPersist);
                }
            }
            // Refresh and activate the Dialog
            this.Dialog.Activate();
            this.Dialog.Refresh();
        }

        /// <summary>
        /// True when the dialog's control collection contains the given name.
        /// </summary>
        private bool checkIsControlOnForm(string labelName)
        {
            if (!Dialog.Controls.Contains(labelName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A new SiteTreeview fills tvLinkedPoints from the record's FID and the document, then the
        /// dialog and tree are redrawn.
        /// </summary>
        private void FillTreeview()
        {
            SiteTreeview siteTreeview = new SiteTreeview();
            siteTreeview.InitializeTreeview(Dialog.Record.Fid(), this.tvLinkedPoints, Document);
            Refresh();
        }

        /// <summary>
        /// Redraws and activates the dialog, then repaints the tree. This needs tvLinkedPoints,
        /// which the caller's control check ensures, because Load set it under that same check.
        /// </summary>
        private void Refresh()
        {
            Dialog.Refresh();
            Dialog.Activate();
            tvLinkedPoints.Refresh();
        }
    }
}
