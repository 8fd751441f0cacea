using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Map.MapLogic;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;
using ProductManager = BELDERIX.API.Core.Products.ProductManager;
// ReSharper disable IdentifierTypo
#pragma warning disable CA1416 // Diese Aufrufstelle validieren
namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    /// <summary>
    /// Class SmWsDrivingRouteDialogPlugIn.
    /// Implements the <see cref="DialogPlugIn" />
    /// </summary>
    /// <seealso cref="DialogPlugIn" />
    public class SmWsDrivingRouteDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// The logger
        /// </summary>
        private ILog logger;


        /// <summary>
        /// Initializes a new instance of the <see cref="SmWsDrivingRouteDialogPlugIn"/> class.
        /// </summary>
        public SmWsDrivingRouteDialogPlugIn()
        {
            Load += SmWsDrivingRoute_Load;
            RecordUpdating += SmWsDrivingRoute_RecordUpdating;
            RecordInserting += SmWsDrivingRoute_RecordInserting;
            RecordChecking += SmWsDrivingRoute_RecordChecking;

            // Only the map viewer product counts as map-connected; in any other product the map
            // buttons stay disabled.
            if (ProductInfo.CurrentlyRunning == Product.MapViewer)
                isMapConnected = true;
        }

        /// <summary>
        /// Returns <c>true</c>, when license available for this dialog.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public sealed override bool LicenseAvailable()
        {
            var executingAssembly = GetType().Assembly;
            // The licence is looked up through the product attribute of this assembly; if the
            // attribute is missing, the null-forgiving access throws instead of returning false.
            var sourceProductName = executingAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault()!.Product;
            // An unknown product name gives a null title, which is passed on as is to the licence
            // check.
            var productTitle = ProductManager.GetInstance().GetProductByName(sourceProductName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly, productTitle, Resources.genModulName);
        }

        /// <summary>
        /// Handles the Load event of the SmWsDrivingRoute control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SmWsDrivingRoute_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            // Each control is looked up by name first, so a form layout without a tree or button
            // still loads; the fields then stay null and their handlers are never wired.
            if (DialogExtensions.CheckIsControlOnForm(this, tvRoutesName))
            {
                tvRoutes = Dialog.Controls.ApiItem(tvRoutesName) as TreeView;

                if (DialogExtensions.CheckIsControlOnForm(this, btnHighlightLinesName))
                    btnHighlightLines = ButtonHelper.CreateHighlightButton(this, btnHighlightLinesName, string.Empty, BtnHighlightLines_Click);

                if (DialogExtensions.CheckIsControlOnForm(this, btnUnhighlightLinesName))
                    btnUnhighlightLines = ButtonHelper.CreateUnhighlightButton(this, btnUnhighlightLinesName, string.Empty, BtnUnhighlightLines_Click);

                if (DialogExtensions.CheckIsControlOnForm(this, btnSelectLinesFromMapName))
                    btnSelectLinesFromMap = ButtonHelper.CreateSelectInMapButton(this, btnSelectLinesFromMapName,
                        Resources.MapButtons_AddRouteLinesViaMapToolTip, BtnSelectLinesFromMap_Click);

                // The menu item is attached on every load, so the remove action is available only
                // when the routes tree exists on the form.
                this.contextMenuRoute.MenuItems.Add(this.contextMenuItemRoute, Resources.ContextMenuItemRemove);
                this.contextMenuItemRoute.Click += ContextMenuItemRoute_Click;
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvInfosName))
            {
                tvInfos = Dialog.Controls.ApiItem(tvInfosName) as TreeView;
                this.contextMenuInformation.MenuItems.Add(this.contextMenuItemInformation, Resources.ContextMenuItemDelete);
                this.contextMenuItemInformation.Click += ContextMenuItemInformation_Click;
            }
        }

        /// <summary>
        /// Handles the RecordChecking event of the SmWsDrivingRoute control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordCheckingEventArgs"/> instance containing the event data.</param>
        void SmWsDrivingRoute_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Buttons and trees are refreshed on every record check, so they always reflect the
            // record now shown; the buttons are only enabled when running in the map viewer.
            EnableButtons(isMapConnected);
            FillTreeViews();
        }

        /// <summary>
        /// Handles the Click event of the ContextMenuItemRoute control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MenuItemClickEventArgs" /> instance containing the event data.</param>
        private void ContextMenuItemRoute_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (tvRoutes.SelectedNode == null) return;

                //Get Linked Item
                var fidRoute = ((long[])tvRoutes.SelectedNode.Tag).First();
                var featureClassRouteLinks = Document.Connection.FeatureClasses["SM_WS_DRIVING_ROUTE_L"];
                var linkFeature = featureClassRouteLinks.GetFeature(fidRoute);
                // Unlinking writes 0 into the parent key rather than deleting the segment, so the
                // segment row stays in the class and only drops out of this route's tree.
                linkFeature.Attributes["FID_WS_DRIVING_ROUTE"].Value = 0;
                featureClassRouteLinks.UpdateFeature(ref linkFeature);

                this.FillTreeViewRoutes();
            }
            catch
            {
                //nothing to do here; maybe you do not select an item
            }
        }

        /// <summary>
        /// Handles the Click event of the ContextMenuItemInformation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MenuItemClickEventArgs" /> instance containing the event data.</param>
        private void ContextMenuItemInformation_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (tvInfos.SelectedNode == null) return;

                // Only the first FID of the selected node is deleted; unlike route segments, the
                // info record itself is removed, not just unlinked.
                var fidInformation = ((long[])tvInfos.SelectedNode.Tag).First();
                var featureClassInformations = Document.Connection.FeatureClasses["SM_WS_INFORMATION"];
                // Deletion happens immediately, outside the dialog's record save, so cancelling
                // the dialog afterwards does not bring the record back.
                featureClassInformations.DeleteFeature(fidInformation);

                this.FillTreeViewInfos();
            }
            catch
            {
                //nothing to do here; maybe you do not select an item
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnSelectLinesFromMap control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnSelectLinesFromMap_Click(object sender, EventArgs e)
        {
            const string featureClassRouteLinks = "SM_WS_DRIVING_ROUTE_L";
            var featureClass = Document.Connection.FeatureClasses[featureClassRouteLinks];

            // A null result means nothing was picked, and then no feature is changed and the tree
            // is not refilled.
            var feature = DialogExtensions.SelectFromMap(this, featureClassRouteLinks);
            if (feature == null)
                return;

            // The picked segment is relinked to this route even if it already belonged to another
            // route, because the parent key is simply overwritten.
            feature.Attributes["FID_WS_DRIVING_ROUTE"].Value = Dialog.Record.Fid();
            featureClass.UpdateFeature(ref feature);

            FillTreeViewRoutes();
        }

        /// <summary>
        /// Handles the Click event of the BtnHighlightLines control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnHighlightLines_Click(object sender, EventArgs e)
        {
            try
            {
                var fidParent = this.Dialog.Record.Fid();
                // Every segment in the class is read and filtered in memory, so the cost grows
                // with the whole table, not with this route's links.
                var linksFeatures = this.Document.Connection.FeatureClasses["SM_WS_DRIVING_ROUTE_L"].GetFeatures().Where(item => item.Attributes["FID_WS_DRIVING_ROUTE"].ValueLong == fidParent);
                // Errors are only traced, not shown, so a failed highlight leaves the map
                // unchanged without telling the user.
                Document.Map.HighlightFeatures(linksFeatures.Select(item => item.FID).ToArray(), HighlightModes.DisplayObject);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.TraceError(exception.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnUnhighlightLines control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnUnhighlightLines_Click(object sender, EventArgs e)
        {
            ButtonHelper.BtnUnhighlight_Click(this.Document);
        }

        #region FillTreeView

        /// <summary>
        /// Fill all TreeViews of the Dialog.
        /// </summary>
        private void FillTreeViews()
        {
            if (DialogExtensions.CheckIsControlOnForm(this, tvInfosName)) FillTreeViewInfos();
            if (DialogExtensions.CheckIsControlOnForm(this, tvRoutesName)) FillTreeViewRoutes();
        }

        /// <summary>
        /// Fills the TreeView of the routes.
        /// </summary>
        private void FillTreeViewRoutes()
        {
            var fidParent = Dialog.Record.Fid();
            var featureClass = Document.Connection.FeatureClasses["SM_WS_DRIVING_ROUTE_L"];                         // get the FeatureClass to place the result in the right TreeView
            // Segments are matched on FID_WS_DRIVING_ROUTE, whereas info records below use
            // FID_DRIVING_ROUTE; each class keeps its own key name.
            var features = featureClass.GetFeatures().Where(item => item.Attributes["FID_WS_DRIVING_ROUTE"].ValueLong == fidParent);
            tvRoutes.FillTreeView(featureClass, features, Resources.SmCsPtRouteDialogPlugIn_FillTreeViewRoute_LinkedRoutes, Document, this.contextMenuRoute);
        }

        /// <summary>
        /// Fills the TreeView of the information.
        /// </summary>
        private void FillTreeViewInfos()
        {
            var fidParent = this.Dialog.Record.Fid();
            var featureClass = Document.Connection.FeatureClasses["SM_WS_INFORMATION"];                         // get the FeatureClass to place the result in the right TreeView
            // A new record whose FID is not yet assigned will match any row carrying the same
            // default key value.
            var features = featureClass.GetFeatures().Where(item => item.Attributes["FID_DRIVING_ROUTE"].ValueLong == fidParent);
            tvInfos.FillTreeView(featureClass, features, Resources.SmWsDrivingRoute_FillTreeViewInfos_LinkedInfos, Document, this.contextMenuInformation);
        }

        /// <summary>
        /// ActivateOrDeactivate the buttons of the Dialog.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        private void EnableButtons(bool status)
        {
            if (btnHighlightLines != null) btnHighlightLines.Enabled = status;
            if (btnSelectLinesFromMap != null) btnSelectLinesFromMap.Enabled = status;
            if (btnUnhighlightLines != null) btnUnhighlightLines.Enabled = status;
        }

        #endregion

        #region private SmWsDrivingRoute_RecordInserting, SmWsDrivingRoute_RecordUpdating

        /// <summary>
        /// Handles the RecordInserting event of the SmWsDrivingRoute control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordModifyCancelEventArgs"/> instance containing the event data.</param>
        private void SmWsDrivingRoute_RecordInserting(object sender, RecordModifyCancelEventArgs e)
        {
            // On insert the decimal colour is computed whenever a colour is set, while on update
            // only when the colour changed, so an unchanged colour keeps its stored decimal.
            if (Dialog.Controls.Item("DISPLAY_COLOR").Value != null) CalculateColorDecimal();
        }

        /// <summary>
        /// Handles the RecordUpdating event of the SmWsDrivingRoute control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordModifyCancelEventArgs"/> instance containing the event data.</param>
        private void SmWsDrivingRoute_RecordUpdating(object sender, RecordModifyCancelEventArgs e)
        {
            if (Dialog.Controls.Item("DISPLAY_COLOR").ValueChanged) CalculateColorDecimal();
        }

        #endregion

        /// <summary>
        /// Calculates the color decimal.
        /// </summary>
        private void CalculateColorDecimal()
        {
            var displayColor = Dialog.Controls.Item("DISPLAY_COLOR").Value;

            // An empty colour leaves the decimal field untouched rather than clearing it.
            if (!string.IsNullOrEmpty(displayColor))
            {
                var longValue = ColorHelper.GetColorLongValue(displayColor);
                // A colour that cannot be converted is logged with the record FID and the decimal
                // keeps its previous value; the save still proceeds.
                if (longValue != null)
                    Dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value = Convert.ToString(longValue.Value);
                else
                    logger.InfoFormat(Resources.norlavan12001msg, Dialog.Record.Fid().ToString());
            }
        }

        #region Dialog Control Names

        /// <summary>
        /// The tree view routes name
        /// </summary>
        private const string tvRoutesName = "$APITVROUTES";

        /// <summary>
        /// The tree view routes
        /// </summary>
        private TreeView tvRoutes;

        /// <summary>
        /// The tree view information name
        /// </summary>
        private const string tvInfosName = "$APITVINFOS";

        /// <summary>
        /// The tree view information
        /// </summary>
        private TreeView tvInfos;
        /// <summary>
        /// The Buttons highlight lines name
        /// </summary>
        private const string btnHighlightLinesName = "$APIBTNHIGHLIGHTLINES";
        /// <summary>
        /// The button highlight lines
        /// </summary>
        private Button btnHighlightLines;

        /// <summary>
        /// The unhighlight lines button name
        /// </summary>
        private const string btnUnhighlightLinesName = "$APIBTNUNHIGHLIGHTLINES";
        /// <summary>
        /// The button unhighlight lines
        /// </summary>
        private Button btnUnhighlightLines;
        /// <summary>
        /// The Button select lines from map name
        /// </summary>
        private const string btnSelectLinesFromMapName = "$APIBTNLINESSELECTINMAP";
        /// <summary>
        /// The Button select lines from map
        /// </summary>
        private Button btnSelectLinesFromMap;
        /// <summary>
        /// The context menu
        /// </summary>
        private Menu contextMenuRoute = new Menu();
        /// <summary>
        /// The context menu item
        /// </summary>
        private MenuItem contextMenuItemRoute = new MenuItem();

        /// <summary>
        /// The context menu information
        /// </summary>
        private Menu contextMenuInformation = new Menu();
        /// <summary>
        /// The context menu item information
        /// </summary>
        private MenuItem contextMenuItemInformation = new MenuItem();

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is map connected.
        /// </summary>
        /// <value><c>true</c> if this instance is map connected; otherwise, <c>false</c>.</value>
        private bool isMapConnected;

        #endregion
    }
}
