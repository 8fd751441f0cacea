/*
 * Computes and displays how circuit features relate to their conductors. The total length of a
 * circuit is the sum of CONDUCTOR_LENGTH over the EL_CONDUCTOR rows whose FID_CIRCUIT matches the
 * circuit's FID, and it is written into COMPUTED_LENGTH. The calculation runs on the current
 * record from an optional dialog button, or on several features at once from a menu item through
 * MultiExecutionHelper. Load must run first: it creates the logger and binds the tree view and
 * button controls that the later handlers use. RecordChecking rebuilds an info tree with a circuit
 * root and its conductor children. Context menus on that tree assign conductors to the circuit or
 * detach them, and each of these changes rebuilds the tree.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Electric.DataModel;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;
using ProductInfo = Autodesk.Map.IM.Config.ProductInfo;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class CircuitDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Wraps the "$APIINFOTREEVIEW" control and is created on Load. RefreshInfoTreeView checks
        /// HasControl first, so dialogs without this control never build the tree.
        /// </summary>
        private BelderixApiControl<TreeView> InfoTreeviewApiControl { get; set; }
        /// <summary>
        /// Stays null when the dialog has no "$APIAPICALCULATELENGTHBUTTON"-style control;
        /// calculateLengthButtonExists guards every access made by the mode handler.
        /// </summary>
        private Button calculateLengthButton;
        private const string calculateLengthButtonName = "$APICALCULATELENGTHBUTTON";
        private bool calculateLengthButtonExists;
        public ILog Logger { get; private set; }
        public bool IsRunningInMap { get; set; }
        /// <summary>
        /// One click handler per tree node, created lazily by CreateClickEvent on a node's first
        /// click and reused on later clicks of the same node.
        /// </summary>
        private Dictionary<TreeNode, ExtendedClickHandler> ClickHandlers { get; } = new Dictionary<TreeNode, ExtendedClickHandler>();


        /// <summary>
        /// Created once per plug-in instance and attached to the dialog menu in
        /// CircuitDialogPlugIn_InitMenu.
        /// </summary>
        public MenuItem mnuCalculations = new MenuItem();
        public MenuItem mnuItemCalculationsLength = new MenuItem();

        public CircuitDialogPlugIn()
        {
            Load += CircuitDialogPlugIn_Load;
            RecordChecking += CircuitDialogPlugIn_RecordChecking;
            ModeChanged += CircuitDialogPlugIn_ModeChanging;
            InitMenu += CircuitDialogPlugIn_InitMenu;
        }

        /// <summary>
        /// Resolves the product title from the assembly's AssemblyProductAttribute through
        /// ProductManager, then activates the license for that title and the module name. The
        /// attribute must be present, because its Product is read without a null check.
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            Assembly currentAssembly = GetType().Assembly;
            string productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()!.Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            string moduleName = Resources.genModulName;
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, moduleName, false, false);
        }

        #region Menu
        private void CircuitDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuCalculations, Resources.CircuitDialogPlugInMenuCalculationsText);
            mnuCalculations.MenuItems.Add(mnuItemCalculationsLength, Resources.CircuitDialogPlugInMenuCalculateLengthText);
            // Click is unsubscribed before it is subscribed, so repeated menu initialisation keeps
            // one handler.
            mnuItemCalculationsLength.Click -= MnuItemCalculationsLength_Click;
            mnuItemCalculationsLength.Click += MnuItemCalculationsLength_Click;
        }

        /// <summary>
        /// Enables the calculate button only in Edit mode and disables it in every other mode;
        /// nothing happens when the dialog has no such button.
        /// </summary>
        private void CircuitDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Edit)
            {
                if (calculateLengthButtonExists)
                {
                    calculateLengthButton.Enabled = true;
                }
            }
            else
            {
                if (calculateLengthButtonExists)
                {
                    calculateLengthButton.Enabled = false;
                }
            }
        }

        private void CircuitDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // No tree is built for a missing record or in StatusBar mode.
            if (Dialog.Record.Available == false || Dialog.Mode == DialogMode.StatusBar)
            {
                return;
            }

            RefreshInfoTreeView();
        }

        private void CircuitDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The logger is created here because the multi-execution menu passes Logger into its
            // settings.
            Logger = LogManager.GetLogger(GetType());
            InitializeApiControls();
            IsRunningInMap = ProductInfo.CurrentlyRunning == Product.Map;
        }

        private void InitializeApiControls()
        {
            InfoTreeviewApiControl = new BelderixApiControl<TreeView>("$APIINFOTREEVIEW", Dialog);
            // Applies the standard tree view setup with an empty extra configuration action.
            BelderixApiControlTreeviewExtensions.ApplyStandard(InfoTreeviewApiControl, infoTreeview => { });

            // The Contains check comes before ApiItem, so a dialog without the button leaves the
            // flag false and the field null.
            if (Dialog.Controls.Contains(calculateLengthButtonName))
            {
                calculateLengthButton = Dialog.Controls.ApiItem(calculateLengthButtonName) as Button;
                calculateLengthButton.Click += calculateLengthButton_Click;
                calculateLengthButton.Text = Resources.CircuitDialogPluginCalculateLengthButtonText;
                calculateLengthButtonExists = true;
            }
        }

        private void calculateLengthButton_Click(object sender, EventArgs e)
        {
            // Reloads the current record as a Feature by its FID before calculating.
            Feature circuit = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            CalculateLength(circuit);
        }

        private void MnuItemCalculationsLength_Click(object sender, MenuItemClickEventArgs e)
        {
            // Adapts CalculateLength to the per-feature callback shape. Each processed feature is
            // returned as both values of its MultiExecutionResult.
            Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> calculateLength = (feature, handler, settings) =>
            {
                CalculateLength(feature);
                return new MultiExecutionResult(feature, feature);
            };

            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                Dialog,
                Logger,
                Resources.CircuitDialogPlugInCalculateLengthTitle,
                Resources.CircuitDialogPlugInCalculateLengthText,
                Dialog.FeatureClass.Name,
                Resources.genModulName,
                calculateLength));

            // Refreshes once after the batch so the dialog shows the newly written
            // COMPUTED_LENGTH.
            Dialog.Record.Refresh();
        }
        #endregion



        #region TreeView
        /// <summary>
        /// Rebuilds the whole tree: it drops the old click handlers, creates a new root node, adds
        /// the conductor children and the root's FID array, then replaces the control's nodes.
        /// </summary>
        private void RefreshInfoTreeView()
        {
            if (InfoTreeviewApiControl.HasControl() == false)
            {
                return;
            }

            // Handlers belong to the previous set of nodes, which the rebuild discards.
            ExtendedClickHandlersDictionaryHelpers.DisposeAll(ClickHandlers);

            var circuitTreeNode = new TreeNode
            {
                Expanded = true,
                PictureFile = string.Empty,
                Text = Resources.CircuitDialogPlugInCircuitTreeNodeText
            };

            AddCircuitTreeNodeContextMenu(circuitTreeNode);

            if (Dialog.Record.Available)
            {
                AddConductorTreeNodes(Dialog.Record.Fid(), circuitTreeNode);

                // The root Tag holds the child FIDs gathered from the conductor nodes' Tags.
                circuitTreeNode.Tag = GetChildFids(circuitTreeNode);
            }

            RefreshInfoTreeViewControl(circuitTreeNode);
        }

        /// <summary>
        /// Keeps only Tags that are boxed int values. For Tags 5, 7L and null the result is [5],
        /// because OfType&lt;int&gt; skips boxed long values and nulls.
        /// </summary>
        private static int[] GetChildFids(TreeNode circuitTreeNode)
        {
            return circuitTreeNode
                .Nodes.OfType<TreeNode>()
                .Select(node => node.Tag)
                .OfType<int>()
                .ToArray();
        }

        /// <summary>
        /// Gives the root node a context menu with a single item that assigns conductors to the
        /// current circuit.
        /// </summary>
        private void AddCircuitTreeNodeContextMenu(TreeNode circuitTreeNode)
        {
            var menu = new Menu();
            var menuItem = new MenuItem
            {
                Text = Resources.CircuitDialogPlugInCircuitMenuText
            };
            menuItem.Click += AssignConductorToCircuit_Click;
            menu.MenuItems.Add(menuItem);
            circuitTreeNode.ContextMenu = menu;
        }

        /// <summary>
        /// Reloads the circuit and passes it to ChooseAndAssignConductorsCommand. It names
        /// EL_CONDUCTOR and EL_CS_CONDUCTOR as the classes to update through FID_CIRCUIT, and the
        /// chooser reads each chosen feature's FID. The tree is rebuilt afterwards so it reflects
        /// any new assignments.
        /// </summary>
        private void AssignConductorToCircuit_Click(object sender, MenuItemClickEventArgs menuItemClickEventArgs)
        {
            if (Dialog.Record.Available == false)
            {
                return;
            }

            var circuit = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());

            var settings = new ChooseAndAssignFeatureSettings(
                Dialog,
                circuit,
                new[]
                {
                   "EL_CONDUCTOR",
                   "EL_CS_CONDUCTOR"
                },
                "FID_CIRCUIT",
                new ChooseFeatureController(
                    null,
                    ElectricUtilityClasses.GetElectricLineUtilityFeatureClassNames(),
                    new[]
                    {
                        "EL_CONDUCTOR"
                    },
                    featureFid => featureFid.FID),
                true);


            var assignCommand = new ChooseAndAssignConductorsCommand();
            assignCommand.Execute(settings);
            RefreshInfoTreeView();
        }

        /// <summary>
        /// Loads the EL_CONDUCTOR child rows for the circuit through the "FID_CIRCUIT={0}" filter
        /// and turns them into tree nodes. Every node click is routed through CreateClickEvent with
        /// the shared ClickHandlers dictionary, and every node gets its own detach context menu.
        /// </summary>
        private void AddConductorTreeNodes(long circuitFid, TreeNode circuitTreeNode)
        {
            foreach (var circuitConductorTreeNode in InfoTreeViewHelper.GetChildDataNodes(
                circuitFid,
                "EL_CONDUCTOR",
                "FID_CIRCUIT={0}",
                Dialog.Connection,
                new UserFriendlyStringConverterFactory(null)).ToTreeNodes(
                    (node, level) => (sender, args) =>
                    {

                        CreateClickEvent(ClickHandlers, sender as TreeNode, Document);
                    },
                    contextMenuEventFunc: CreateTreeviewContextMenu,
                    pictureNameFunc: (node, level) => string.Empty))
            {
                circuitTreeNode.Nodes.Add(circuitConductorTreeNode);
            }
        }

        /// <summary>
        /// Builds a one-item context menu for each conductor node; the level argument is not used.
        /// </summary>
        private Menu CreateTreeviewContextMenu(
            TreeViewDataNode treeViewDataNode,
            int level)
        {
            var menu = new Menu();
            menu.MenuItems.Add(CreateDetachCircuitFromConductorMenu(treeViewDataNode), Resources.CircuitDialogPlugInDetachCircuitFromConductor);
            return menu;
        }


        private MenuItem CreateDetachCircuitFromConductorMenu(TreeViewDataNode treeViewDataNode)
        {
            var menuItem = new MenuItem();

            // The lambda captures treeViewDataNode, so each menu item detaches the conductor of
            // its own node.
            menuItem.Click += (sender, args) =>
            {
                DetachCircuitFromConductor(treeViewDataNode);
            };

            return menuItem;
        }

        /// <summary>
        /// Clears FID_CIRCUIT on the conductor identified by the node's first FID, saves it, and
        /// rebuilds the tree. The work runs inside TrySaveFeature with ShowMessage as the message
        /// callback, and a conductor that cannot be found changes nothing.
        /// </summary>
        private void DetachCircuitFromConductor(
            TreeViewDataNode treeViewDataNode)
        {
            TryHelper.TrySaveFeature(
                ShowMessage,
                () =>
                {
                    var conductorFeatureClass = Dialog.Connection.FeatureClasses["EL_CONDUCTOR"];
                    var conductor = conductorFeatureClass.GetFeature(treeViewDataNode.Fids.First());

                    if (conductor != null)
                    {
                        conductor.TrySetAttributeValue("FID_CIRCUIT", (long?)null);
                        conductorFeatureClass.UpdateFeature(ref conductor);

                        RefreshInfoTreeView();
                    }
                },
                Resources.genModulName);
        }

        /// <summary>
        /// Example: conductors with lengths 12.5 and 7.5, plus one whose CONDUCTOR_LENGTH lookup
        /// yields null, give 12.5 + 7.5 + 0 = 20.0. A circuit with no conductors is written 0.0.
        /// When the connection has no EL_CONDUCTOR class, the method returns early and writes
        /// nothing.
        /// </summary>
        private void CalculateLength(Feature feature)
        {
            FeatureClass conductorFeatureClass = feature.FeatureClass.Connection.FeatureClasses["EL_CONDUCTOR"];
            if (conductorFeatureClass == null)
            {
                return;
            }

            FeatureList conductorFeatureList = conductorFeatureClass.GetFeatures($"FID_CIRCUIT = {feature.FID}");

            double length = 0.0;
            foreach (var conductorFeature in conductorFeatureList)
            {
                double conductorLength = conductorFeature.Attributes["CONDUCTOR_LENGTH"]?.ValueDouble ?? 0;
                length = length + conductorLength;
            }

            feature.Attributes["COMPUTED_LENGTH"].Value = length;

            // The save goes through the dialog's feature class, not feature.FeatureClass. The
            // record is refreshed after every single feature, including during the multi-execution
            // run.
            Dialog.FeatureClass.UpdateFeature(ref feature);
            Dialog.Record.Refresh();
        }

        private void ShowMessage(string prompt, string title, System.Windows.Forms.MessageBoxIcon icon)
        {
            Application.MessageBox(prompt, title, icon);
        }

        /// <summary>
        /// On a node's first click, stores a handler whose action opens the node's dialog in the
        /// document. Every click, including the first, then starts that handler's timer with the
        /// node as sender.
        /// </summary>
        private static void CreateClickEvent(
            Dictionary<TreeNode, ExtendedClickHandler> clickHandlers,
            TreeNode treeNode,
            Document document)
        {
            if (clickHandlers.ContainsKey(treeNode) == false)
            {
                clickHandlers.Add(treeNode, new ExtendedClickHandler(null, () =>
                {
                    treeNode.OpenDialogOnNodeClick(document);
                }));
            }

            clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
        }

        /// <summary>
        /// The root node is added only after GetInitializedInfoTreeViewControl has cleared the
        /// existing nodes, so the control shows exactly one circuit tree.
        /// </summary>
        private void RefreshInfoTreeViewControl(TreeNode circuitTreeNode)
        {
            TreeView infoTreeview = GetInitializedInfoTreeViewControl();
            infoTreeview.Nodes.Add(circuitTreeNode);
            infoTreeview.Refresh();
        }

        /// <summary>
        /// Configures the control for display on each rebuild: no check boxes, no pictures,
        /// plus/minus signs shown, and the collapse handler attached. It then empties the node
        /// list.
        /// </summary>
        private TreeView GetInitializedInfoTreeViewControl()
        {
            var infoTreeview = InfoTreeviewApiControl.GetControlOrDefault();

            infoTreeview.CheckBoxes = false;
            infoTreeview.ShowPictures = false;
            infoTreeview.Desktop.ShowPlusMinus = true;
            infoTreeview.Desktop.BeforeCollapse += DesktopOnBeforeCollapse;
            infoTreeview.Nodes.Clear();
            return infoTreeview;
        }

        /// <summary>
        /// Setting Cancel to false lets every collapse proceed.
        /// </summary>
        private void DesktopOnBeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs treeViewCancelEventArgs)
        {
            treeViewCancelEventArgs.Cancel = false;
        }
        #endregion
    }
}
