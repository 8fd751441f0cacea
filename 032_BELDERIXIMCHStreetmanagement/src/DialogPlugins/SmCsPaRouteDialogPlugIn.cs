/*
 * Backs the dialog for one route record and manages its links to route lines and signposts, which
 * are stored as rows in the link classes SM_CS_PA_ROUTE_LINE and SM_CS_PA_ROUTE_SIGNPOST, keyed by
 * FID_CS_PA_ROUTE. Load finds the optional tree views and buttons by their API names and wires the
 * context menus. Load must run before any record check, because later handlers use the control
 * fields it assigns. Each record check enables the map buttons and refills both trees from the
 * link rows. The map-select buttons insert new link rows, and the context menu deletes them.
 * Inserting or updating a record converts DISPLAY_COLOR into DISPLAY_COLOR_DECIMAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Map.MapLogic;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using BELDERIX.IM.CH.Streetmanagement.Properties;

using log4net;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    /// <summary>
    /// Dialog PlugIn for Signpost-Route
    /// </summary>
    public class SmCsPaRouteDialogPlugIn : DialogPlugIn
    {
        #region Fields

        /// <summary>
        /// Assigned in Load and used only when a display color cannot be converted.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// True only when the constructor finds the running product is CityMap; every record check
        /// passes it to EnableButtons, so the map buttons are disabled in any other product.
        /// </summary>
        private bool isMapConnected = false;

        /// <summary>
        /// API name used to look the control up on the form; the matching field stays null when the
        /// form has no control with this name.
        /// </summary>
        private const string tvRoutesName = "$APITVROUTES";
        private TreeView tvRoutes;

        private const string tvSignsName = "$APITVSIGNS";
        private TreeView tvSigns;

        private const string btnHighlightLinesName = "$APIBTNHIGHLIGHTLINES";
        private Button btnHighlightLines;

        private const string btnUnhighlightLinesName = "$APIBTNUNHIGHLIGHTLINES";
        private Button btnUnhighlightLines;

        private const string btnSelectLinesFromMapName = "$APIBTNLINESSELECTINMAP";
        private Button btnSelectLinesFromMap;

        private const string btnSelectSignsFromMapName = "$APIBTNSIGNSSELECTINMAP";
        private Button btnSelectSignsFromMap;

        /// <summary>
        /// Handed to the route tree when it is filled; its single item removes the selected line
        /// link.
        /// </summary>
        private Menu contextMenuRoute = new Menu();
        private MenuItem contextMenuItemRoute = new MenuItem();

        private Menu contextMenuSigns = new Menu();
        private MenuItem contextMenuItemSigns = new MenuItem();

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="SmCsPaRouteDialogPlugIn"/> class
        /// </summary>
        public SmCsPaRouteDialogPlugIn()
        {
            // Only Load assigns the control fields and the logger, so the other handlers depend on
            // it having run first.
            Load += SmCsPaRouteDialogPlugIn_Load;
            RecordChecking += SmCsPaRouteDialogPlugIn_RecordChecking;
            RecordUpdating += SmCsPaRouteDialogPlugIn_RecordUpdating;
            RecordInserting += SmCsPaRouteDialogPlugIn_RecordInserting;

            if (ProductInfo.CurrentlyRunning == Product.CityMap) { isMapConnected = true; }
        }

        #region Overridden Methods

        /// <summary>
        /// LicenseAvailable-Method
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = GetType().Assembly;
            var pa1 = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string productDnName1 = pa1.Product;
            string productText = ProductManager.GetInstance().GetProductByName(productDnName1)?.Title;

            // The product title comes from the assembly's AssemblyProductAttribute looked up in
            // the product manager, and is activated together with the module name from the
            // resources.
            bool bActivated = LicenseManager.GetInstance().ActivateLicenseV4(asm, productText, Resources.genModulName, false, false);
            return bActivated;
        }
        #endregion Overridden Methods

        #region EventHandler

        private void SmCsPaRouteDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            // The line buttons and the route context menu are only set up when the routes tree
            // exists; otherwise they stay null, which EnableButtons tolerates.
            if (DialogExtensions.CheckIsControlOnForm(this, tvRoutesName))
            {
                tvRoutes = Dialog.Controls.ApiItem(tvRoutesName) as TreeView;

                if (DialogExtensions.CheckIsControlOnForm(this, btnHighlightLinesName))
                {
                    btnHighlightLines = ButtonHelper.CreateHighlightButton(this, btnHighlightLinesName, string.Empty, BtnHighlightLines_Click);
                }

                if (DialogExtensions.CheckIsControlOnForm(this, btnUnhighlightLinesName))
                {
                    btnUnhighlightLines = ButtonHelper.CreateUnhighlightButton(this, btnUnhighlightLinesName, string.Empty, BtnUnhighlightLines_Click);
                }

                if (DialogExtensions.CheckIsControlOnForm(this, btnSelectLinesFromMapName))
                {
                    btnSelectLinesFromMap = ButtonHelper.CreateSelectInMapButton(this, btnSelectLinesFromMapName, Resources.MapButtons_AddRouteLinesViaMapToolTip, BtnSelectLinesFromMap_Click);
                }

                contextMenuRoute.MenuItems.Add(contextMenuItemRoute, Resources.ContextMenuItemRemove);
                contextMenuItemRoute.Click += ContextMenuItemRoute_Click;
            }

            // The signs tree and its select button are handled the same way, independently of the
            // routes tree.
            if (DialogExtensions.CheckIsControlOnForm(this, tvSignsName))
            {
                tvSigns = Dialog.Controls.ApiItem(tvSignsName) as TreeView;

                if (DialogExtensions.CheckIsControlOnForm(this, btnSelectSignsFromMapName))
                {
                    btnSelectSignsFromMap = ButtonHelper.CreateSelectInMapButton(this, btnSelectSignsFromMapName, Resources.MapButtons_AddSignsViaMapToolTip, BtnSelectSignsFromMap_Click);
                }

                contextMenuSigns.MenuItems.Add(contextMenuItemSigns, Resources.ContextMenuItemRemove);
                contextMenuItemSigns.Click += ContextMenuItemSigns_Click;
            }
        }

        private void SmCsPaRouteDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Buttons are toggled before the trees are refilled, so a newly shown record gets both
            // its button state and its current links.
            EnableButtons(this.isMapConnected);
            FillTreeViews();
        }

        private void SmCsPaRouteDialogPlugIn_RecordInserting(object sender, RecordModifyCancelEventArgs e)
        {
            // A new record gets a decimal color whenever a color is set; updates recompute it only
            // when the color field changed.
            if (Dialog.Controls.Item("DISPLAY_COLOR").Value != null) { CalculateColorDecimal(); }
        }

        private void SmCsPaRouteDialogPlugIn_RecordUpdating(object sender, RecordModifyCancelEventArgs e)
        {
            if (Dialog.Controls.Item("DISPLAY_COLOR").ValueChanged) { CalculateColorDecimal(); }
        }

        private void ContextMenuItemSigns_Click(object sender, MenuItemClickEventArgs e)
        {
            // The link class and its column naming the linked item tell DeleteTreeviewItem which
            // rows to remove.
            DeleteTreeviewItem(tvSigns, "SM_CS_PA_ROUTE_SIGNPOST", "FID_CS_PA_SIGNPOST");
        }

        private void ContextMenuItemRoute_Click(object sender, MenuItemClickEventArgs e)
        {
            DeleteTreeviewItem(tvRoutes, "SM_CS_PA_ROUTE_LINE", "FID_CS_PA_ROUTE_L");
        }

        private void BtnHighlightLines_Click(object sender, EventArgs e)
        {
            try
            {
                // Collects the line FIDs stored in FID_CS_PA_ROUTE_L of every link row that
                // belongs to this route, then highlights those lines.
                var featureClass = this.Document.Connection.FeatureClasses["SM_CS_PA_ROUTE_LINE"];

                var fid = Dialog.Record.Fid();
                var routeIds = new List<long>();

                // Scans all link features and filters them in memory by the current record's FID.
                var items = featureClass.GetFeatures().Where(item => item.Attributes["FID_CS_PA_ROUTE"].ValueLong == fid);
                foreach (Feature item in items)
                {
                    if (item != null)
                    {
                        routeIds.Add(item.Attributes["FID_CS_PA_ROUTE_L"].ValueLong);
                    }
                }

                // AddHighlight adds these lines to whatever is already highlighted; failures are
                // only traced, not shown to the user.
                Document.Map.HighlightFeatures(routeIds.ToArray(), HighlightModes.AddHighlight, true);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        private void BtnUnhighlightLines_Click(object sender, EventArgs e)
        {
            ButtonHelper.BtnUnhighlight_Click(this.Document);
        }

        private void BtnSelectLinesFromMap_Click(object sender, EventArgs e)
        {
            // A null result means nothing was picked, so no link row is created.
            var feature = this.SelectFromMap("SM_CS_PA_ROUTE_L");
            if (feature == null) { return; }

            var fcRouteL = Document.Connection.FeatureClasses["SM_CS_PA_ROUTE_LINE"];
            var newRouteL = fcRouteL.CreateFeature();
            var routeFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());

            // The link name joins both names with a dash: route "R1" with line "L5" gives "R1-L5".
            newRouteL.Attributes["NAME_NUMBER"].Value = routeFeature.Attributes["NAME_NUMBER"].ValueString + "-" + feature.Attributes["NAME_NUMBER"].ValueString;
            newRouteL.Attributes["FID_CS_PA_ROUTE"].Value = Dialog.Record.Fid();
            newRouteL.Attributes["FID_CS_PA_ROUTE_L"].Value = feature.FID;

            // The tree is refilled after the insert so the new link appears immediately.
            fcRouteL.InsertFeature(ref newRouteL);

            FillTreeViewRoute();
        }

        private void BtnSelectSignsFromMap_Click(object sender, EventArgs e)
        {
            var fcSignpost = Document.Connection.FeatureClasses["SM_CS_PA_ROUTE_SIGNPOST"];
            // A signpost link is built like a line link, but points to SM_CS_PA_SIGNPOST through
            // FID_CS_PA_SIGNPOST.
            var feature = this.SelectFromMap("SM_CS_PA_SIGNPOST");
            if (feature == null) { return; }

            var newSignpost = fcSignpost.CreateFeature();
            var routeFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());

            newSignpost.Attributes["NAME_NUMBER"].Value = routeFeature.Attributes["NAME_NUMBER"].ValueString + "-" + feature.Attributes["NAME_NUMBER"].ValueString;
            newSignpost.Attributes["FID_CS_PA_ROUTE"].Value = routeFeature.FID;
            newSignpost.Attributes["FID_CS_PA_SIGNPOST"].Value = feature.FID;

            fcSignpost.InsertFeature(ref newSignpost);

            FillTreeViewSigns();
        }

        #endregion EventHandler

        #region Helper Methods

        private void FillTreeViews()
        {
            // The control checks repeat those in Load, because the tree fields are only assigned
            // when the controls exist.
            if (DialogExtensions.CheckIsControlOnForm(this, tvRoutesName))
            {
                FillTreeViewRoute();
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvSignsName))
            {
                FillTreeViewSigns();
            }
        }

        private void FillTreeViewRoute()
        {
            var fcLink = Document.Connection.FeatureClasses["SM_CS_PA_ROUTE_LINE"];
            var fcLine = Document.Connection.FeatureClasses["SM_CS_PA_ROUTE_L"];

            var fidRoute = Dialog.Record.Fid();

            // Each link row of this route is mapped to its route line by FID; IgnoreNullItems
            // drops any null lookup result, so such links do not show in the tree.
            var links = fcLink.GetFeatures().Where(item => item.Attributes["FID_CS_PA_ROUTE"].ValueLong == fidRoute)
                                            .Select(feature => fcLine.GetFeature(feature.Attributes["FID_CS_PA_ROUTE_L"].ValueLong))
                                            .IgnoreNullItems();

            // The context menu is attached here, which lets the user remove a line link from the
            // tree.
            tvRoutes.FillTreeView(fcLine, links, Resources.SmCsPtRouteDialogPlugIn_FillTreeViewRoute_LinkedRoutes, Document, contextMenuRoute);
        }

        private void FillTreeViewSigns()
        {
            // Despite its name, this holds the route record's FID, which is matched against
            // FID_CS_PA_ROUTE.
            var fidSignpostPost = Dialog.Record.Fid();

            var fcLink = Document.Connection.FeatureClasses["SM_CS_PA_ROUTE_SIGNPOST"];
            var fcSignPost = Document.Connection.FeatureClasses["SM_CS_PA_SIGNPOST"];

            var links = fcLink.GetFeatures()
                .Where(item => item.Attributes["FID_CS_PA_ROUTE"].ValueLong == fidSignpostPost)
                .Select(feature => fcSignPost.GetFeature(feature.Attributes["FID_CS_PA_SIGNPOST"].ValueLong))
                .IgnoreNullItems();

            tvSigns.FillTreeView(fcSignPost, links, Resources.SmCsPtRouteDialogPlugIn_FillTreeViewSigns_LinkedSigns, Document, contextMenuSigns);
        }

        private void DeleteTreeviewItem(TreeView tv, string featureClass, string attribute)
        {
            try
            {
                if(tv.SelectedNode == null) { return; }

                // The node tag is expected to be a long array whose first element is the linked
                // item's FID; any other tag throws and falls into the message box below.
                var fidItem = ((long[])tv.SelectedNode.Tag)[0];
                var fidRoute = Dialog.Record.Fid();
                var fcRouteItem = Document.Connection.FeatureClasses[featureClass];

                // Every link row matching both the route and the item is deleted, including
                // duplicates. ToList materialises the matches before the deletes begin.
                fcRouteItem.GetFeatures().Where(item => item.Attributes["FID_CS_PA_ROUTE"].ValueLong == fidRoute &&
                                                        item.Attributes[attribute].ValueLong == fidItem).IgnoreNullItems().ToList().ForEach(item =>
                                                        {
                                                            fcRouteItem.DeleteFeature(item.FID);
                                                        });

                // Refreshing the document makes the next record check rebuild the trees without
                // the removed links.
                Document.Refresh();
            }
            catch
            {
                // Any failure, whether in the cast, the query or a delete, shows the same generic
                // message.
                System.Windows.Forms.MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }

        private void EnableButtons(bool enable)
        {
            // Each button can be null when its control is absent from the form, hence the separate
            // checks.
            if (btnHighlightLines != null) { btnHighlightLines.Enabled = enable; }
            if (btnSelectLinesFromMap != null) { btnSelectLinesFromMap.Enabled = enable; }
            if (btnSelectSignsFromMap != null) { btnSelectSignsFromMap.Enabled = enable; }
            if (btnUnhighlightLines != null) { btnUnhighlightLines.Enabled = enable; }
        }

        private void CalculateColorDecimal()
        {
            var colorString = Dialog.Controls.Item("DISPLAY_COLOR").Value;
            // A null or empty color leaves DISPLAY_COLOR_DECIMAL untouched.
            if (!string.IsNullOrEmpty(colorString))
            {
                var convLong = ColorHelper.GetColorLongValue(colorString);
                if (convLong.HasValue)
                {
                    // The converted numeric value is written back as a string into the decimal
                    // field.
                    this.Dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value = Convert.ToString(convLong.Value);
                }
                else
                {
                    // An unconvertible color is only logged with the record FID; the decimal field
                    // keeps its previous value.
                    logger.InfoFormat(Resources.norlavan12001msg, Dialog.Record.Fid().ToString());
                }
            }
        }
        #endregion Helper Methods
    }
}
