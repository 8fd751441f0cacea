/*
 * Options page that shows user settings in four tabs: three tree-view overviews (total,
 * repository, construction) and a tab for copying the standard user's settings onto other users.
 * Load builds the tabs. First activation or Reset creates the controller from the application
 * connection, and every later tab switch or transfer refreshes the selected tab through it. Until
 * a connection exists the controller stays null and the tabs stay empty. Export buttons hand the
 * controller to the HTML or Excel writer. The transfer button pushes the checked users' settings
 * through the controller and then redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TreeView = System.Windows.Forms.TreeView;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Gis.Map.HiPPI;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.DORVIVIO.BOXtools.DataExporter;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.API.Licensing;
using log4net;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    public partial class AppOptPageSettingsOverview : ApplicationOptionPage {
        /// <summary>
        /// A single shared menu, given to every filled tree node that has no context menu of its
        /// own.
        /// </summary>
        private readonly ContextMenuStrip emptyNodeContextMenu = new ContextMenuStrip();
        private ILog logger;
        /// <summary>
        /// This stays null until InitializePage finds a connection. RefreshTabPage checks for it
        /// before touching any tree.
        /// </summary>
        private UserSettingsOverviewController userSettingsOverviewController;

        private readonly UserSettingsOverviewTabPage totalTabPage = new UserSettingsOverviewTabPage();
        private readonly UserSettingsOverviewTabPage repositoryTabPage = new UserSettingsOverviewTabPage();
        private readonly UserSettingsOverviewTabPage constructionTabPage = new UserSettingsOverviewTabPage();
        private readonly UserSettingsTransferTabPage transferSettingsTabPage = new UserSettingsTransferTabPage();

        public AppOptPageSettingsOverview() {
            InitializeComponent();
            // DPI scaling is set after InitializeComponent, with the standard DPI as the base for
            // auto-scaling.
            AutoScaleDimensions = new System.Drawing.SizeF((float)ControlHiPPIHelper.StandardDPIX, (float)ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();

            // Both events run the same InitializePage, so a reset rebuilds the controller and
            // reloads the overview.
            ActivatedFirstTime += AppOptPageSettingsOverview_ActivatedFirstTime;
            Reset += AppOptPageSettingsOverview_Reset;

            ExportHTMLButton.Image = ImageFactory.GetImage(ImageNames.Menu);
            ExportExcelButton.Image = ImageFactory.GetImage(ImageNames.Menu);
        }

        public override sealed bool LicenseAvailable() {
            Assembly assembly = GetType().Assembly;
            // The product name comes from the assembly's product attribute. The display title is
            // null when ProductManager knows no product by that name.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var displayName = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, displayName, Resources.genModulName);
        }

        private void AppOptPageSettingsOverview_Load(object sender, EventArgs e) {
            // Tabs are re-added in a fixed order: total, repository, construction, transfer.
            // RefreshTabPage tells them apart by their type and by reference.
            UserSettingsTab.TabPages.Clear();
            totalTabPage.Text = Resources.SettingsOverviewTabOverview;
            UserSettingsTab.TabPages.Add(totalTabPage);

            repositoryTabPage.Text = Resources.SettingsOverviewTabRepositoryPath;
            UserSettingsTab.TabPages.Add(repositoryTabPage);

            constructionTabPage.Text = Resources.SettingsOverviewTabConstructionOptions;
            UserSettingsTab.TabPages.Add(constructionTabPage);

            transferSettingsTabPage.Text = Resources.SettingsOverviewTabTransferSettings;
            // The check handler is hooked up once here, because the transfer page object lives as
            // long as this page.
            transferSettingsTabPage.NonStandardUsersTreeView.AfterCheck += DesktopOnAfterCheck;

            transferSettingsTabPage.TransferButton.Click += TransferSettings_Click;
            InitializeTransferSettingsTabPageResources();

            UserSettingsTab.TabPages.Add(transferSettingsTabPage);

            // InitializePage passes logger into the controller, so Load must run first or the
            // controller receives null.
            logger = LogManager.GetLogger(GetType());
            Text = Resources.SettingsOverviewAdminMenuTitle;
        }

        private void InitializeTransferSettingsTabPageResources() {
            transferSettingsTabPage.TransferButton.Text = Resources.TransferSettingsTransferButtonText;
            transferSettingsTabPage.FromLabel.Text = Resources.TransferSettingsFromLabelText;
            transferSettingsTabPage.ToLabel.Text = Resources.TransferSettingsToLabelText;
            transferSettingsTabPage.NonStandardUserLabel.Text = Resources.TransferSettingsNonStandardUserLabelText;
            // The tooltip explains the label that appears only when no standard user exists.
            var toolTip = new ToolTip();
            toolTip.SetToolTip(transferSettingsTabPage.NonStandardUserLabel, Resources.TransferSettingsNonStandardUserLabelToolTipText);
        }

        private void AppOptPageSettingsOverview_ActivatedFirstTime(object sender, EventArgs e) {
            InitializePage();
        }

        private void AppOptPageSettingsOverview_Reset(object sender, EventArgs e) {
            InitializePage();
        }

        private void InitializePage() {
            // With no connection, an existing controller (after a reset) is left as it was.
            if (Application.Connection == null) return;

            // Meta tables are loaded before the controller is built from the same connection.
            Application.Connection.LoadMetaTables();
            // RefreshControls is passed as a callback so the controller can make the page redraw
            // its selected tab.
            userSettingsOverviewController = new UserSettingsOverviewController(Application.Connection, logger, RefreshControls);
            userSettingsOverviewController.Initialize();
            // Only the total tab is filled here, because it is the one selected after Load.
            RefreshOverviewTabPage(totalTabPage);
        }

        private void RefreshControls() {
            RefreshTabPage();
        }

        internal void FillOverviewTreeView(TreeView treeView, SettingsOverviewType setOverviewType) {
            // The node context covers the settings of all users known to the controller.
            FillTreeView(treeView, setOverviewType, new UserSettingsTreeNodeContext(userSettingsOverviewController.GetUserSettings()));
        }

        internal void FillTreeView(TreeView toFillTreeview, SettingsOverviewType setOverviewType,
            IUserSettingsTreeNodeContext treeNodeContext) {
            toFillTreeview.Nodes.Clear();
            // Icons are 16 px scaled by DPI. For example, a scaling value of 1.5 gives (int)(16 ×
            // 1.5) = 24.
            toFillTreeview.ImageList = ImageListProvider.GetImageList((int)(16D * HiDpi.GetDpiScalingValue()));
            System.Collections.Generic.List<TreeNode> nodes = userSettingsOverviewController.GetTreeNodes(setOverviewType, treeNodeContext);
            if (nodes.Count > 0)
            {
                foreach (TreeNode node in nodes)
                {
                    // Nodes that already carry a menu keep it. Only menu-less nodes get the shared
                    // empty one.
                    node.ContextMenuStrip = node.ContextMenuStrip ?? emptyNodeContextMenu;
                    toFillTreeview.Nodes.Add(node);
                }

            }
            else {
                // When the controller returns no nodes, a single error node with the State icon
                // takes their place, so the tree is never blank.
                var node = new TreeNode();
                node.Text = Resources.genTreeNodeErrorText;
                node.ImageIndex = ImageListProvider.GetImageIndex(IconNames.State);
                node.SelectedImageIndex = ImageListProvider.GetImageIndex(IconNames.State);
                node.Expand();
                toFillTreeview.Nodes.Add(node);
            }

            toFillTreeview.Refresh();
        }

        private void ExportHTML_Click(object sender, EventArgs e) {
            new SettingsOverviewHTMLWriter().Write(userSettingsOverviewController, Application, (string message) => {
 Application.MessageBox(message, Resources.genModulName); 
 });
        }

        private void ExportExcel_Click(object sender, EventArgs e) {
            new SettingsOverviewExcelWriter().Write(userSettingsOverviewController, Application, (string message) => {
 Application.MessageBox(message, Resources.genModulName); 
 });
        }

        private void TransferSettings_Click(object sender, EventArgs e) {
            // Only checked top-level nodes are considered. A node's Tag must be a
            // TransferSettingsTreeNodeContext with transfer mode on; all others are dropped.
            var toTransferSettingsByUser = transferSettingsTabPage.NonStandardUsersTreeView.Nodes.OfType<TreeNode>()
                .Where(node => node.Checked)
                .Select(node => node.Tag)
                .OfType<TransferSettingsTreeNodeContext>()
                .Where(context => context.IsTransferModeEnabled)
                .ToList();

            // With nothing selected, the handler returns without asking the user.
            if (!toTransferSettingsByUser.Any()) return;

            // A YesNo box offers only two answers, so anything but No goes ahead with the
            // transfer.
            if (MessageBox.Show(Resources.SettingsOverviewConfirmTransfer,
                    Resources.SettingsOverviewConfirmTransferTitle, MessageBoxButtons.YesNo) ==
                DialogResult.No) return;

            // The controller receives each selected context's CurrentUserSettings. The explicit
            // refresh then redraws the selected tab.
            userSettingsOverviewController.TransferSettings(toTransferSettingsByUser
                .Select(context => context.CurrentUserSettings).ToList());
            RefreshControls();
        }

        private void DesktopOnAfterCheck(object sender, TreeViewEventArgs treeViewEventArgs) {
            // The context is read two levels deep: from a TreeNode stored in the checked node's
            // Tag. Any other Tag yields null and leaves the check untouched.
            var treeNodeContext = (treeViewEventArgs.Node.Tag as TreeNode)?.Tag as IUserSettingsTreeNodeContext;
            UncheckUnclickableNode(treeViewEventArgs, treeNodeContext);
        }

        private static void UncheckUnclickableNode(
            TreeViewEventArgs treeViewEventArgs,
            IUserSettingsTreeNodeContext context) {
            // Clearing Checked raises AfterCheck again. On that pass Checked is already false, so
            // it stops there.
            if (context != null && !context.CanBeClicked() && treeViewEventArgs.Node.Checked)
                treeViewEventArgs.Node.Checked = false;
        }

        private void UserSettingsTab_TabChanged(object sender, EventArgs e) {
            RefreshTabPage();
        }

        private void RefreshTabPage() {
            // Adding the tabs on Load selects the first one before the page is initialized; the
            // page stays empty until then.
            if (userSettingsOverviewController == null) return;
            TabPage selectedTab = UserSettingsTab.SelectedTab;

            // The transfer tab disables both exports. Overview tabs enable them and refill their
            // tree. Any other tab type changes nothing.
            if (selectedTab is UserSettingsTransferTabPage) {
                EnableExportButtons(false);
                RefreshTransferTabPage();
            }

            if (selectedTab is UserSettingsOverviewTabPage) {
                EnableExportButtons(true);
                RefreshOverviewTabPage(selectedTab as UserSettingsOverviewTabPage);
            }
        }

        private void EnableExportButtons(bool enableExportButtons) {
            ExportExcelButton.Enabled = enableExportButtons;
            ExportHTMLButton.Enabled = enableExportButtons;
        }

        private void RefreshOverviewTabPage(UserSettingsOverviewTabPage userSettingsOverviewTabPage) {
            // Each overview tab is matched by reference to one SettingsOverviewType. An unknown
            // page fills nothing.
            if (userSettingsOverviewTabPage == constructionTabPage) {
                FillOverviewTreeView(userSettingsOverviewTabPage.UserSettingsTreeView,
                    SettingsOverviewType.Construction);
            }

            if (userSettingsOverviewTabPage == repositoryTabPage) {
                FillOverviewTreeView(userSettingsOverviewTabPage.UserSettingsTreeView, SettingsOverviewType.Repository);
            }

            if (userSettingsOverviewTabPage == totalTabPage) {
                FillOverviewTreeView(userSettingsOverviewTabPage.UserSettingsTreeView, SettingsOverviewType.Total);
            }
        }

        private void RefreshTransferTabPage() {
            // This may be null. The code below then hides the from/to labels, shows the
            // non-standard hint and disables the transfer button.
            UserSettings standardUserSettings = userSettingsOverviewController.GetStandardUserSettings();
            RefreshStandardUserTreeView(transferSettingsTabPage.StandardUserTreeView, standardUserSettings);
            RefreshNonStandardUsersTreeView(standardUserSettings);

            bool isTransferPossible = standardUserSettings != null;
            transferSettingsTabPage.FromLabel.Visible = isTransferPossible;
            transferSettingsTabPage.ToLabel.Visible = isTransferPossible;
            transferSettingsTabPage.NonStandardUserLabel.Visible = !isTransferPossible;
        }

        private void RefreshNonStandardUsersTreeView(UserSettings standardUserSettings) {
            TreeView nonStandardUsersTreeView = transferSettingsTabPage.NonStandardUsersTreeView;
            nonStandardUsersTreeView.CheckBoxes = true;
            // Old nodes are cleared before the null check, so a missing standard user leaves an
            // empty tree.
            nonStandardUsersTreeView.Nodes.Clear();

            if (standardUserSettings == null) {
                transferSettingsTabPage.TransferButton.Enabled = false;
                return;
            }

            transferSettingsTabPage.TransferButton.Enabled = true;
            // The comparer skips any entry whose UserId equals the standard user's. Each remaining
            // user becomes one node through TransferSettingsTreeNodeContext.
            var allUserSettingsComparer = AllUserSettingsComparer.Create(
                userSettingsOverviewController.GetNonStandardUserSettings(), standardUserSettings);

            FillTreeView(nonStandardUsersTreeView, SettingsOverviewType.User,
                new TransferSettingsTreeNodeContext(allUserSettingsComparer));
        }

        private void RefreshStandardUserTreeView(TreeView standardUserTreeView, UserSettings standardUserSettings) {
            // The standard-user tree is read-only, with no checkboxes. It shows the total view for
            // that one user only.
            standardUserTreeView.CheckBoxes = false;
            standardUserTreeView.Nodes.Clear();
            if (standardUserSettings != null)
            {
                FillTreeView(standardUserTreeView, SettingsOverviewType.Total,
                    new UserSettingsTreeNodeContext(new[] { standardUserSettings }));
            }
        }
    }
}
