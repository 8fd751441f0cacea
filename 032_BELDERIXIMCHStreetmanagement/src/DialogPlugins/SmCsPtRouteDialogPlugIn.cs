/*
 * Links the route record open in the dialog to route lines and signposts by storing link features
 * in SM_CS_PT_ROUTE_LINE and SM_CS_PT_ROUTE_SIGNPOST. Load finds the two tree views and sets up
 * buttons and a remove menu only for controls that are on the form. Each RecordChecking event then
 * enables the buttons if the host is Map and refills both trees from the link classes.
 * Select-in-map buttons insert a link and refresh one tree, and the context menus delete every
 * link that matches the current route and the selected node.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Map.MapLogic;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmCsPtRouteDialogPlugIn : DialogPlugIn
    {
        #region fields

        private ILog logger;

        /// <summary>
        /// Set once in the constructor and passed to EnableButtons on every record check, so
        /// buttons stay disabled in any host other than Map.
        /// </summary>
        private bool isMapConnected = false;

        #region TreeView

        /// <summary>
        /// The tree view and button fields stay null when their API identifiers are not on the
        /// form, so every later use has to check the control or the field first.
        /// </summary>
        private const string tvRoutesName = "$APITVROUTES";
        private TreeView tvRoutes;

        private const string tvSignsName = "$APITVSIGNS";
        private TreeView tvSigns;

        #endregion

        #region Buttons

        private const string btnHighlightLinesName = "$APIBTNHIGHLIGHTLINES";
        private Button btnHighlightLines;

        private const string btnUnhighlightLinesName = "$APIBTNUNHIGHLIGHTLINES";
        private Button btnUnhighlightLines;

        private const string btnSelectLinesFromMapName = "$APIBTNLINESSELECTINMAP";
        private Button btnSelectLinesFromMap;

        private const string btnSelectSignsFromMapName = "$APIBTNSIGNSSELECTINMAP";
        private Button btnSelectSignsFromMap;

        #endregion

        #region Right-click menus

        /// <summary>
        /// Each tree has its own menu with one remove item; they are created here but filled and
        /// wired in Load only if the matching tree exists.
        /// </summary>
        private Menu contextMenuRoute = new Menu();
        private MenuItem contextMenuItemRoute = new MenuItem();

        private Menu contextMenuSigns = new Menu();
        private MenuItem contextMenuItemSigns = new MenuItem();

        #endregion

        #endregion

        /// <summary>
        /// Handlers are attached before the dialog loads, and the host product is checked once here
        /// rather than on each record.
        /// </summary>
        public SmCsPtRouteDialogPlugIn()
        {
            Load += SmCsPtRouteDialogPlugIn_Load;
            RecordChecking += SmCsPtRouteDialogPlugIn_RecordChecking;
            if (ProductInfo.CurrentlyRunning == Product.Map)
                this.isMapConnected = true;
        }

        /// <summary>
        /// Resolves the product title from this assembly's AssemblyProductAttribute through
        /// ProductManager; the title is null when no product has that name, and both values go to
        /// ActivateLicenseV4 with the module name from resources.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                assembly,
                productTitle,
                Resources.genModulName,
                false, false);
        }

        #region Load Plugin

        /// <summary>
        /// Buttons and menus for a tree are set up only when that tree is on the form, so a button
        /// without its tree never gets created.
        /// </summary>
        private void SmCsPtRouteDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());
            if (DialogExtensions.CheckIsControlOnForm(this, tvRoutesName))
            {
                tvRoutes = Dialog.Controls.ApiItem(tvRoutesName) as TreeView;

                if (DialogExtensions.CheckIsControlOnForm(this, btnHighlightLinesName))
                {
                    // The highlight button also needs a map connection when the dialog loads; if
                    // it is not created then, EnableButtons skips it for the rest of the dialog's
                    // life.
                    if (Document.Map.IsConnected(false))
                    {
                        btnHighlightLines = ButtonHelper.CreateHighlightButton(
                            this, 
                            btnHighlightLinesName,
                            string.Empty,
                            BtnHighlightLines_Click);
                    }
                }

                if (DialogExtensions.CheckIsControlOnForm(this, btnUnhighlightLinesName))
                {
                    btnUnhighlightLines = ButtonHelper.CreateUnhighlightButton(
                        this, 
                        btnUnhighlightLinesName, 
                        string.Empty,
                        BtnUnhighlightLines_Click);
                }

                if (DialogExtensions.CheckIsControlOnForm(this, btnSelectLinesFromMapName))
                {
                    btnSelectLinesFromMap = ButtonHelper.CreateSelectInMapButton(
                        this, 
                        btnSelectLinesFromMapName, 
                        Resources.MapButtons_AddRouteLinesViaMapToolTip, 
                        BtnSelectLinesFromMap_Click);
                }

                #region Context menu

                // The menu set up here is passed to FillTreeView on every refill, which is how the
                // remove item reaches the tree nodes.
                this.contextMenuRoute.MenuItems.Add(this.contextMenuItemRoute, Resources.ContextMenuItemRemove);
                this.contextMenuItemRoute.Click += this.ContextMenuItemRoute_Click;

                #endregion
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvSignsName))
            {
                tvSigns = Dialog.Controls.ApiItem(tvSignsName) as TreeView;

                if (DialogExtensions.CheckIsControlOnForm(this, btnSelectSignsFromMapName))
                {
                    btnSelectSignsFromMap = ButtonHelper.CreateSelectInMapButton(
                        this, 
                        btnSelectSignsFromMapName, 
                        Resources.MapButtons_AddSignsViaMapToolTip,
                        BtnSelectSignsFromMap_Click);
                }

                #region Context menu

                this.contextMenuSigns.MenuItems.Add(this.contextMenuItemSigns, Resources.ContextMenuItemRemove);
                this.contextMenuItemSigns.Click += this.ContextMenuItemSigns_Click;

                #endregion
            }
        }

        /// <summary>
        /// Runs on each record check, so the trees always show the links of the record now in the
        /// dialog.
        /// </summary>
        private void SmCsPtRouteDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Buttons that were never created are skipped by EnableButtons.
            this.EnableButtons(this.isMapConnected);
            this.FillTreeViews();
        }

        #endregion

        #region Context menu click

        private void ContextMenuItemSigns_Click(object sender, MenuItemClickEventArgs e)
        {
            RemoveTreeviewItem(tvSigns, "SM_CS_PT_ROUTE_SIGNPOST", "FID_CS_PT_SIGNPOST");
        }

        private void ContextMenuItemRoute_Click(object sender, MenuItemClickEventArgs e)
        {
            RemoveTreeviewItem(tvRoutes, "SM_CS_PT_ROUTE_LINE", "FID_CS_PT_ROUTE_L");
        }

        #endregion

        #region Click functions - Routes

        /// <summary>
        /// Reads every link feature and keeps those whose FID_CS_PT_ROUTE equals the record FID,
        /// then collects their FID_CS_PT_ROUTE_L targets; links 7→12, 7→15 and 8→12 with record 7
        /// give [12, 15] to HighlightFeatures. Errors are only written to Trace.
        /// </summary>
        private void BtnHighlightLines_Click(object sender, EventArgs e)
        {
            try
            {
                FeatureClass fcRoute = this.Document.Connection.FeatureClasses["SM_CS_PT_ROUTE_LINE"];
                long fidRoute = this.Dialog.Record.Fid();

                var ids = new List<long>();

                foreach (var item in fcRoute.GetFeatures().Where(item => item.Attributes["FID_CS_PT_ROUTE"].ValueLong == fidRoute))
                {
                    if (item != null)
                    {
                        ids.Add(item.Attributes["FID_CS_PT_ROUTE_L"].ValueLong);
                    }
                }

                this.Document.Map.HighlightFeatures(ids.ToArray(), HighlightModes.Central, true);
            }
            catch (Exception exception)
            {
                Trace.TraceError(exception.Message);
            }
        }

        private void BtnUnhighlightLines_Click(object sender, EventArgs e)
        {
            ButtonHelper.BtnUnhighlight_Click(this.Document);
        }

        /// <summary>
        /// Picks an SM_CS_PT_ROUTE_L feature on the map and returns at once if none is chosen;
        /// otherwise it inserts one new link row without checking whether the same link already
        /// exists.
        /// </summary>
        private void BtnSelectLinesFromMap_Click(object sender, EventArgs e)
        {
            Feature selectedFeature = DialogExtensions.SelectFromMap(this, "SM_CS_PT_ROUTE_L");
            if (selectedFeature == null)
            {
                return;
            }

            FeatureClass fcRouteLine = this.Document.Connection.FeatureClasses["SM_CS_PT_ROUTE_LINE"];

            Feature routeLineFeature = fcRouteLine.CreateFeature();
            Feature route = this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid());
            // The link's name joins both names with a hyphen: route "R1" and line "L5" give
            // "R1-L5".
            routeLineFeature.Attributes["NAME_NUMBER"].Value = route.Attributes["NAME_NUMBER"].ValueString + "-" + selectedFeature.Attributes["NAME_NUMBER"].ValueString;
            routeLineFeature.Attributes["FID_CS_PT_ROUTE"].Value = this.Dialog.Record.Fid();
            routeLineFeature.Attributes["FID_CS_PT_ROUTE_L"].Value = selectedFeature.FID;
            fcRouteLine.InsertFeature(ref routeLineFeature);
            // Only the routes tree is refilled here; the signs tree is left as it is.
            FillTreeViewRoute();
        }

        /// <summary>
        /// Does the same for signposts: a chosen SM_CS_PT_SIGNPOST becomes a new
        /// SM_CS_PT_ROUTE_SIGNPOST row that holds the route FID, the signpost FID and a name such
        /// as "R1-S3".
        /// </summary>
        private void BtnSelectSignsFromMap_Click(object sender, EventArgs e)
        {
            FeatureClass featureClass = this.Document.Connection.FeatureClasses["SM_CS_PT_ROUTE_SIGNPOST"];
            Feature selectedSignpost = DialogExtensions.SelectFromMap(this, "SM_CS_PT_SIGNPOST");
            if (selectedSignpost == null)
            {
                return;
            }

            Feature signpostFeature = featureClass.CreateFeature();
            Feature route = this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid());
            signpostFeature.Attributes["NAME_NUMBER"].Value = route.Attributes["NAME_NUMBER"].ValueString + "-" + selectedSignpost.Attributes["NAME_NUMBER"].ValueString;
            signpostFeature.Attributes["FID_CS_PT_ROUTE"].Value = route.FID;
            signpostFeature.Attributes["FID_CS_PT_SIGNPOST"].Value = selectedSignpost.FID;
            featureClass.InsertFeature(ref signpostFeature);
            FillTreeViewSigns();
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Each tree is refilled only if it is on the form, because the fill methods use the tree
        /// fields directly.
        /// </summary>
        private void FillTreeViews()
        {
            if (DialogExtensions.CheckIsControlOnForm(this, tvRoutesName))
            {
                this.FillTreeViewRoute();
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvSignsName))
            {
                this.FillTreeViewSigns();
            }
        }

        /// <summary>
        /// Filters the link rows by route and orders them by link FID, then looks up each target
        /// line. IgnoreNullItems drops links whose target line no longer exists, so such a link is
        /// not shown but stays stored.
        /// </summary>
        private void FillTreeViewRoute()
        {
            long fidPtRoute = this.Dialog.Record.Fid();

            FeatureClass fcRouteLine = this.Document.Connection.FeatureClasses["SM_CS_PT_ROUTE_LINE"];
            FeatureClass fcLine = this.Document.Connection.FeatureClasses["SM_CS_PT_ROUTE_L"];

            var routeLines = fcRouteLine.GetFeatures()
                .Where(item => item.Attributes["FID_CS_PT_ROUTE"].ValueLong == fidPtRoute)
                .OrderBy(item => item.FID)
                .Select(feature => fcLine.GetFeature(feature.Attributes["FID_CS_PT_ROUTE_L"].ValueLong))
                .IgnoreNullItems();

            TreeViewExtensions.FillTreeView(tvRoutes, fcLine, routeLines, Resources.SmCsPtRouteDialogPlugIn_FillTreeViewRoute_LinkedRoutes, this.Document, this.contextMenuRoute);

        }

        private void FillTreeViewSigns()
        {
            long fidPtRoute = this.Dialog.Record.Fid();

            FeatureClass fcRouteLine = this.Document.Connection.FeatureClasses["SM_CS_PT_ROUTE_SIGNPOST"];
            FeatureClass fcLine = this.Document.Connection.FeatureClasses["SM_CS_PT_SIGNPOST"];

            // Unlike the routes tree, these items are not sorted, so they come in the order
            // GetFeatures returns the link rows.
            var signPostItems = fcRouteLine.GetFeatures()
                .Where(item => item.Attributes["FID_CS_PT_ROUTE"].ValueLong == fidPtRoute)
                .Select(feature => fcLine.GetFeature(feature.Attributes["FID_CS_PT_SIGNPOST"].ValueLong))
                .IgnoreNullItems();

            TreeViewExtensions.FillTreeView(tvSigns, fcLine, signPostItems, Resources.SmCsPtRouteDialogPlugIn_FillTreeViewSigns_LinkedSigns, this.Document, this.contextMenuSigns);
        }

        /// <summary>
        /// Delete selected element from the treeview
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="featureClass"></param>
        /// <param name="attribute"></param>
        private void RemoveTreeviewItem(TreeView tv, string featureClass, string attribute)
        {
            try
            {
                TreeNode selectedRouteItem = tv.SelectedNode;

                if (selectedRouteItem == null)
                {
                    return;
                }

                // The node Tag is cast to long[] and its first element is taken as the target FID;
                // a node with any other Tag throws and ends up in the catch.
                long fidItem = ((long[])selectedRouteItem.Tag)[0];

                long fidRoute = this.Dialog.Record.Fid();
                FeatureClass fcRouteItem = this.Document.Connection.FeatureClasses[featureClass];

                // ToList collects the matches before any delete runs, and every link row that
                // matches both route and target is removed, so duplicate links go together.
                fcRouteItem.GetFeatures()
                    .Where(item => item.Attributes["FID_CS_PT_ROUTE"].ValueLong == fidRoute && item.Attributes[attribute].ValueLong == fidItem)
                    .IgnoreNullItems().ToList()
                    .ForEach(item => fcRouteItem.DeleteFeature(item.FID));
                this.Document.Refresh();
            }
            catch
            {
                // Every failure, from the cast to the delete, ends here with one resource message
                // and nothing else changed on screen.
                System.Windows.Forms.MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
                return;
            }
        }




        /// <summary>
        /// Each button is checked for null because each one is created only under its own form
        /// conditions in Load.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            try
            {
                if (btnHighlightLines != null) btnHighlightLines.Enabled = enable;
                if (btnSelectLinesFromMap != null) btnSelectLinesFromMap.Enabled = enable;
                if (btnSelectSignsFromMap != null) btnSelectSignsFromMap.Enabled = enable;
                if (btnUnhighlightLines != null) btnUnhighlightLines.Enabled = enable;
            }
            catch
            {
                // ignored
            }
        }

        #endregion
    }
}
