/*
 * Extends the site dialog with ways to link features to the current site record. In Mapsuite three
 * toolbar buttons start a map interaction that digitizes features of one site geometry class and
 * writes the site's Fid into their FID_SITE attribute. A tree view, found on Load and refilled on
 * every RecordChecking, lists linked points; the + button adds points through a separate form, and
 * each point node's context menu clears FID_SITE again. Topobase system users also get an admin
 * menu that refreshes complex labels of WA_SI_SITE features. All tree operations go through the
 * tvLinkedPoints field set on Load.
 */
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Water.Controllers;
using BELDERIX.IM.CH.Water.Forms;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using log4net;

using AEC = Autodesk.Map.IM.Events;
using AD = Autodesk.Map.IM.Data;
using AF = Autodesk.Map.IM.Forms;
using AFE = Autodesk.Map.IM.Forms.Events;
using APC = Autodesk.Map.IM.Config;
using ASC = Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    public class SiteDialogPlugIn : AF.DialogPlugIn
    {
        #region Standard Eventhook
        private ILog logger;
        private bool isMapConnected;
        #endregion //Standard Eventhook

        #region Toolbar items
        /// <summary>
        /// Kept as fields so OnInitToolBar adds the same button objects whose Click handlers start
        /// digitizing.
        /// </summary>
        private AF.ToolBarButton digiSiteCA = new AF.ToolBarButton();
        private AF.ToolBarButton digiSiteLI = new AF.ToolBarButton();
        private AF.ToolBarButton digiSitePO = new AF.ToolBarButton();

        /// <summary>
        /// Icon keys passed with each button when it is added to the toolbar.
        /// </summary>
        private const string digiSiteCAIcon = "CompoundPolygon";
        private const string digiSiteLIIcon = "LineString";
        private const string digiSitePOIcon = "PointStructure";
        #endregion //Toolbar items

        #region menu items

        /*Menu*/
        private AF.MenuItem mnuAdminRoot = new AF.MenuItem();
        /// <summary>
        /// Admin menu entry for the complex-label refresh; it is placed under mnuAdminRoot in
        /// SiteDialogPlugIn_InitMenu.
        /// </summary>
        private AF.MenuItem mnuAdminRefreshComplexLabel = new AF.MenuItem();
        #endregion //menu items

        /// <summary>
        /// API names of the optional tree view and add button; Load looks them up with
        /// Dialog.Controls.ApiItem only after CheckIsControlOnForm finds them.
        /// </summary>
        private const string tvLinkedPointsName = "$APITreeviewPoints";
        private AF.TreeView tvLinkedPoints;
        private const string btnAddPointName = "$APIADDPOINT";
        private AF.Button btnAddPoint;


        public SiteDialogPlugIn()
        {
            // Topobase it is running
            if (APC.ProductInfo.CurrentlyRunning == APC.Product.Mapsuite)
            {
                isMapConnected = true;    // Topobase it is running
            }
            this.Load += SiteDialogPlugIn_Load;
            this.RecordChecking += SiteDialogPlugIn_RecordChecking;
            this.InitMenu += SiteDialogPlugIn_InitMenu;
        }

        /// <summary>
        /// Test to make sure license is active
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var model = GetType().Assembly;

            var attr = model.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string productName = attr.Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            string productTitle = product?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(model, productTitle, Resources.genModulName);
        }

        /// <summary>
        /// Add a item to the toolbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitToolBar(object sender, AFE.ToolBarEventArgs e)
        {
            // Outside Mapsuite neither the base toolbar setup nor the three digitizing buttons
            // run.
            if (APC.ProductInfo.CurrentlyRunning == APC.Product.Mapsuite)
            {
                AF.ToolBarButton tbBtn = new AF.ToolBarButton();
                //TBButton could not be copied to the toolbar, because it belongs to ToolBar ToolBar. If you want to add TBButton to another ToolBar, you must remove the TBButton from the original one.

                base.OnInitToolBar(sender, e);

                // Each button is paired with its icon key and a tooltip from the resources; the
                // click handlers differ only in the feature class they digitize.
                e.ToolBar.Buttons.Add(this.digiSiteCA, digiSiteCAIcon, Resources.DialogPlugin_SiteCA_MouseOver);
                this.digiSiteCA.Click += this.digiSiteCA_Click;

                e.ToolBar.Buttons.Add(this.digiSiteLI, digiSiteLIIcon, Resources.DialogPlugin_SiteLI_MouseOver);
                this.digiSiteLI.Click += this.digiSiteLI_Click;

                e.ToolBar.Buttons.Add(this.digiSitePO, digiSitePOIcon, Resources.DialogPlugin_SitePO_MouseOver);
                this.digiSitePO.Click += this.digiSitePO_Click;
            }
        }

        /// <summary>
        /// This event is used to do specific actions at the beginning of the dialog, e.g. adding context menu items.
        /// Registered in the constructor for AttributeDialogPlugIn.Load
        /// </summary>
        private void SiteDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());

            // The add button is only looked up when the tree view exists, so a form with the
            // button but no tree leaves btnAddPoint unset.
            if (CheckIsControlOnForm(tvLinkedPointsName))
            {
                tvLinkedPoints = this.Dialog.Controls.ApiItem(tvLinkedPointsName) as AF.TreeView;
                // Checkboxes are off: the tree only lists points, and unlinking goes through each
                // node's context menu.
                tvLinkedPoints.CheckBoxes = false;

                if (CheckIsControlOnForm(btnAddPointName))
                {
                    btnAddPoint = this.Dialog.Controls.ApiItem(btnAddPointName) as AF.Button;
                    btnAddPoint.Text = "+";
                    btnAddPoint.Click += this.BtnAddPoint_Click;
                }
            }
        }

        private void SiteDialogPlugIn_InitMenu(object sender, AFE.MenuEventArgs e)
        {
            // Non-system users return here, so the admin menu and its click handler are never
            // added for them.
            if (!Application.Connection.IsTopobaseSystemUser)
            {
                return;
            }

            mnuAdminRoot.MenuItems.Add(this.mnuAdminRefreshComplexLabel, Properties.Resources.DlgMenuAdminRefreshComplexLabel);

            e.Menu.MenuItems.Add(mnuAdminRoot, Properties.Resources.DlgMenuAdminFunctions);

            mnuAdminRefreshComplexLabel.Click += MenuAdminRefreshComplexLabelClick;
        }

        private void SiteDialogPlugIn_RecordChecking(object sender, AFE.RecordCheckingEventArgs e)
        {
            if (CheckIsControlOnForm(tvLinkedPointsName))
            {
                FillTreeview();
            }
        }

        private void MenuAdminRefreshComplexLabelClick(object sender, AF.Events.MenuItemClickEventArgs menuItemClickEventArgs)
        {
            // The updater gets the document and GetSiteLabelText as the delegate that supplies
            // label text.
            IComplexLabelUpdater complexLabelUpdater = new ComplexLabelHelper(Document, ComplexLabelHelper.GetSiteLabelText);

            // Hands the class name WA_SI_SITE, a title and progress text to MultiExecutionHelper,
            // which calls the lambda for each feature it processes; every call reuses the one
            // label updater built above.
            MultiExecutionHelper.Execute(Dialog, logger,
                Resources.ComplexLabelRefreshDialogTitle, Resources.ComplexLabelRefreshProgressbarText,
                "WA_SI_SITE", Resources.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    return RefreshComplexLabels(complexLabelUpdater, feature, multiExecutionHandler);
                }
            );
        }

        private MultiExecutionResult RefreshComplexLabels(IComplexLabelUpdater complexLabelUpdater, AD.Feature feature, MultiExecutionHandler multiExecutionHandler)
        {
            // Collects the label Fids tied to the feature and rewrites their labels in
            // WA_SI_SITE_TBL; the feature itself is returned unchanged as both parts of the
            // result.
            complexLabelUpdater.UpdateLabel(ComplexLabelHelper.GetLabelFids(feature, Document.Connection), "WA_SI_SITE_TBL");

            return new MultiExecutionResult(feature, feature);
        }

        #region click event for toolbar button
        /// <summary>
        /// appends a Site geometry in multidigitizing
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">IEmseEventArgs</param>
        private void digiSiteCA_Click(object sender, EventArgs e)
        {
            // Without a connected map there is nothing to digitize on, so the click returns
            // without starting an interaction.
            if (this.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            // flag: other digitizing possible
            bool multiDigitize = true;

            // fid of Construction
            long constructionFid = this.Dialog.Record.Fid();

            // Order matters: InteractionDigitize reads the class name, the multi-digitize flag and
            // the site Fid back by index 0, 1 and 2 and casts them to string, bool and long.
            object[] interactionData = new object[] { "WA_SI_SITE_CA", multiDigitize, constructionFid };

            this.Application.Interaction(new AFE.InteractionEventHandler(this.InteractionDigitize), interactionData);
        }

        /// <summary>
        /// appends a Site geometry in multidigitizing
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">IEmseEventArgs</param>
        private void digiSiteLI_Click(object sender, EventArgs e)
        {
            if (this.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            // flag: other digitizing possible
            bool multiDigitize = true;

            // fid of Construction
            long constructionFid = this.Dialog.Record.Fid();

            // Same packing as the CA button, with the WA_SI_SITE_L class.
            object[] interactionData = new object[] { "WA_SI_SITE_L", multiDigitize, constructionFid };

            this.Application.Interaction(new AFE.InteractionEventHandler(this.InteractionDigitize), interactionData);
        }

        /// <summary>
        /// appends a Site geometry in multidigitizing
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">IEmseEventArgs</param>
        private void digiSitePO_Click(object sender, EventArgs e)
        {
            if (this.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            // flag: other digitizing possible
            bool multiDigitize = true;

            // fid of Construction
            long constructionFid = this.Dialog.Record.Fid();

            // Same packing, with the WA_SI_SITE_P class.
            object[] interactionData = new object[] { "WA_SI_SITE_P", multiDigitize, constructionFid };

            this.Application.Interaction(new AFE.InteractionEventHandler(this.InteractionDigitize), interactionData);
        }

        /// <summary>
        /// InteractionEventHandler for digitizing Sites
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Parameter</param>
        private void InteractionDigitize(object sender, AFE.InteractionEventArgs e)
        {
            object[] interactionData = e.Data as object[];

            // objectClass Name
            string objectClassName = interactionData[0].ToString();

            // flag: other digitizing possible
            bool multiDigitize = (bool)interactionData[1];

            // fid of Construction
            long constructionFid = (long)interactionData[2];

            // A site Fid of 0 stops here with a message, so no digitized feature is ever linked to
            // Fid 0.
            if (constructionFid.Equals(0))
            {
                this.Application.MessageBox(Resources.SiteDialogPlugInCouldNotFindConstruction, Resources.genModulName);
                return;
            }

            // The class name from the button must resolve in the connection; an unknown name shows
            // an error instead of digitizing.
            AD.FeatureClass ofc = this.Document.Connection.FeatureClasses[objectClassName];

            if (ofc == null)
            {
                this.Application.MessageBox(Resources.SiteDialogPlugInInvalidObjectClassError, Resources.genModulName);
                return;
            }

            // The buttons always pass multiDigitize as true, so the last argument here is false;
            // the prompt names the class by its caption.
            AD.FeatureList digitizeList = this.Document.Map.DigitizeFeatures(ofc, ofc.Type,
                string.Format(Resources.SiteDialogPlugInPleaseDigitizeFeature, ofc.Caption), null, !multiDigitize);

            //Wurde kein Feature erzeugt, so kann der Feature-Aufruf beendet werden
            if (digitizeList.Count == 0)
            {
                // If the user digitized nothing, the record is refreshed and a message shown; no
                // attributes are touched.
                this.Dialog.Record.Refresh();
                this.Application.MessageBox(Resources.SiteDialogPlugInNoObjectDigitized, Resources.genModulName);
                return;
            }

            foreach (AD.Feature digitizedFeature in digitizeList)
            {
                // Only features of the requested class get FID_SITE set; any other feature in the
                // list is left as it came back.
                if (digitizedFeature.FeatureClass.Equals(ofc))
                {
                    AD.Feature ofeature = digitizedFeature;
                    ofeature.Attributes["FID_SITE"].Value = constructionFid;
                    // UpdateFeature takes the feature by ref, hence the local copy, since a
                    // foreach variable cannot be passed by ref.
                    ofc.UpdateFeature(ref ofeature);
                }
            }

            // Activate and Refresh bring the site dialog back after the map interaction.
            this.Dialog.Activate();
            this.Dialog.Refresh();
        }

        private void FillTreeview()
        {
            SiteTreeview siteTreview = new SiteTreeview();

            // SiteTreeview fills tvLinkedPoints for the current record's Fid; callers run this
            // after every change to the links to show the new state.
            siteTreview.InitializeTreeview(this.Dialog.Record.Fid(), tvLinkedPoints, this.Document);
            // The tree holds its menus on the nodes: each point node under its class group gets the
            // unlink menu.
            foreach (AF.TreeNode groupNode in tvLinkedPoints.Nodes)
            {
                foreach (AF.TreeNode pointNode in groupNode.Nodes)
                {
                    // Reading the ContextMenu property builds a new menu each time, so every point
                    // node gets its own menu instance.
                    pointNode.ContextMenu = ContextMenu;
                }
            }
            Refresh();
        }

        private void BtnAddPoint_Click(object sender, EventArgs e)
        {
            // The form gets the connection and the site's Fid; once ShowDialog returns, the tree
            // is rebuilt so newly linked points appear.
            AddPointToSite iForm = new AddPointToSite(Document.Connection, Dialog.Record.Fid());
            iForm.ShowDialog();

            FillTreeview();
            Refresh();
        }

        private AF.Menu ContextMenu
        {
            get
            {
                // A fresh menu with a single remove entry is built on every get, each with its own
                // Click subscription to ContextMenuRemoveItem.
                AF.Menu contextMenu = new AF.Menu();
                AF.MenuItem contextMenuItem_RemoveItem = new AF.MenuItem();

                //Define the contextMenu
                contextMenu.MenuItems.Add(contextMenuItem_RemoveItem, Resources.DialogPlugin_Site_ContextMenu_RemoveItem);

                //Assign an EventHandler to each MenuItem, which you can use to execute code when the MenuItem is clicked
                contextMenuItem_RemoveItem.Click += ContextMenuRemoveItem;
                return contextMenu;
            }
        }

        private void ContextMenuRemoveItem(object sender, EventArgs e)
        {

            // A point node's tag holds the FID of the shown feature, the FID_ATTR of the linked WA_POINT.
            long selectedID = ((long[])tvLinkedPoints.SelectedNode.Tag)[0];

            // Scans all WA_POINT features for the one whose FID_ATTR matches the tag value and
            // takes the first match.
            AD.Feature feature = Document.Connection.FeatureClasses.Get("WA_POINT").GetFeatures().Where(item => item.Attributes.Get("FID_ATTR").ValueLong == selectedID).ToList()[0];
            // FID_SITE is set to null to unlink the point; the feature is only written back when
            // TrySetAttributeValue reports success.
            if (feature.TrySetAttributeValue("FID_SITE", default(long?)))
            {
                feature.FeatureClass.UpdateFeature(ref feature);
            }
            // Rebuilding the tree drops the unlinked point from the view.
            FillTreeview();
            Refresh();
        }

        /// <summary>
        /// Refreshes and activates the dialog, then repaints the tree view; shared by the add,
        /// remove and tree-fill paths.
        /// </summary>
        private void Refresh()
        {
            this.Dialog.Refresh();
            this.Dialog.Activate();
            this.tvLinkedPoints.Refresh();
        }
        #endregion

        #region standard check methods

        /// <summary>
        /// check is label on the active form
        /// </summary>
        /// <param name="labelName"> name of the Label </param>
        private bool CheckIsControlOnForm(string labelName)
        {
            // Callers use this before ApiItem lookups and before FillTreeview, so forms without
            // the optional controls skip that work.
            if (!this.Dialog.Controls.Contains(labelName))
            {
                return false;
            }
            return true;
        }
        #endregion 
    }
}
