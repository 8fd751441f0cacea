/*
 * Adds a renting-contacts tree to the duct edit form and checks the duct's attributes against its
 * model class. The constructor fixes the checker settings and hooks Load and RecordChecking. Load
 * creates the logger, loads the checker, wraps the two form controls and fills the tree. Each fill
 * releases the shared ClickHandlers map, clears the tree and, when a record is available, builds a
 * root node for the current duct with one child node under which the helper adds the related
 * EL_DUCT_RENTING_CONTACT features. RecordChecking runs the model check first and then rebuilds
 * the tree, and the helper's refresh action rebuilds it the same way.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class DuctDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Wrappers around form controls found by key; callers test HasControl before touching
        /// them, because the form may not contain them.
        /// </summary>
        private BelderixApiControl<Label> rentingContractsLabel;
        private BelderixApiControl<TreeView> rentingContractsTreeview;

        private ILog logger;
        /// <summary>
        /// Loaded once in Duct_Load and then run on every RecordChecking event.
        /// </summary>
        private readonly ModelAttributesChecker modelAttributesChecker = 
            new ModelAttributesChecker();
        /// <summary>
        /// Set only in the constructor, so it is ready before Load runs the checker.
        /// </summary>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }
        /// <summary>
        /// Shared by both node builders and the related-children settings; it is emptied through
        /// DisposeAll at the start of each refresh, so entries for discarded nodes are released
        /// before new ones are added.
        /// </summary>
        private Dictionary<TreeNode, ExtendedClickHandler> ClickHandlers { get; } 
            = new Dictionary<TreeNode, ExtendedClickHandler>();
        /// <summary>
        /// Null until Duct_Load has run.
        /// </summary>
        public ILog Logger => logger;

        /// <summary>
        /// Created on first use by GetUserFriendlyStringConverterFactory and then reused.
        /// </summary>
        private UserFriendlyStringConverterFactory userFriendlyStringConverterFactory;

        public DuctDialogPlugIn()
        {
            this.ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                modelFeatureClassName: "EL_DUCT",
                modelAttributesFeatureClassName: "EL_DUCT_MODEL",
                ignoreAttributeNames: ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            // The form raises these later; Load fires first, so the logger and checker exist
            // before any record check.
            Load += Duct_Load;
            RecordChecking += Duct_RecordChecking;
        }

        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the assembly's AssemblyProductAttribute and is mapped to
            // a localized title; the null-conditional makes the title null for an unknown product.
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productNameLocalized = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            // The result of the activation call is returned as the license answer.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productNameLocalized, Resources.genModulName);
        }

        private void Duct_Load(object sender, EventArgs e)
        {
            // Logger is only assigned here.
            logger = LogManager.GetLogger(GetType());

            // The checker is loaded before the controls are wrapped.
            this.modelAttributesChecker.Load(this);

            InitializeApiControls();
        }

        private void InitializeApiControls()
        {
            rentingContractsLabel = new BelderixApiControl<Label>("$APICONTROLRENTCONTLABEL", Dialog);
            rentingContractsTreeview = new BelderixApiControl<TreeView>("$APICONTROLRENTCONTTREEVIEW", Dialog);
            // The no-op delegate applies the standard setup without extra configuration.
            rentingContractsTreeview.ApplyStandard(_ => { });

            // The label text is set only when the form has the label.
            if (rentingContractsLabel.HasControl())
            {
                rentingContractsLabel.GetControlOrDefault().Text = Resources.DuctDialogPlugIn_DuctContacts;
            }

            // RefreshRentingContractsTreeView repeats the HasControl check itself, so it also
            // works when called later from RecordChecking or the refresh action.
            rentingContractsTreeview
                .Invoke(treeView =>
                {
                    RefreshRentingContractsTreeView();
                });
        }

        /// <summary>
        /// Builds the data node for the root: it carries the duct fid, and its text is
        /// nodeTextFormat with {0} replaced by the feature's friendly string, e.g. "Duct {0}" and
        /// "D-12" give "Duct D-12".
        /// </summary>
        private TreeViewDataNode CreateRootTreeviewDataNode(
            long parentFid, 
            Feature parentFeature,
            string nodeTextFormat)
        {
            var rootTreeViewDataNode = new TreeViewDataNode();
            rootTreeViewDataNode.AddFid(parentFid);
            rootTreeViewDataNode.NodeText =
                string.Format(nodeTextFormat, parentFeature.ToUserFriendlyString(GetUserFriendlyStringConverterFactory()));
            return rootTreeViewDataNode;
        }

        private UserFriendlyStringConverterFactory GetUserFriendlyStringConverterFactory() =>
            userFriendlyStringConverterFactory ??
            (userFriendlyStringConverterFactory = new UserFriendlyStringConverterFactory());

        /// <summary>
        /// Rebuilds the whole tree from scratch; it is run on Load, on each RecordChecking outside
        /// AddSearch, and as the helper's refresh action.
        /// </summary>
        private void RefreshRentingContractsTreeView()
        {
            // Returns before the handlers or nodes are touched when the form has no tree view.
            if (!rentingContractsTreeview.HasControl()) { return; }

            // Handlers of the old nodes are disposed before the nodes are cleared in the next
            // call.
            ExtendedClickHandlersDictionaryHelpers.DisposeAll(ClickHandlers);
            var treeView = GetInitializedRentingContractsTreeView();

            // With no record the tree stays empty but is still refreshed below.
            if (Dialog.Record.Available)
            {
                // The current record's fid serves as the root's fid and as the parent key for the
                // related contacts.
                var parentFid = Dialog.Record.Fid();
                var rootTreeViewDataNode = CreateRootTreeviewDataNode(
                    parentFid,
                    Dialog.FeatureClass.GetFeature(parentFid),
                    Resources.DuctDialogPlugIn_RentingContacts_TreeviewRootText);

                // One data node goes in, so First returns the root; clicks register through
                // CreateClickEvent with the shared map and the clicked node, and the context menu
                // is set separately below.
                TreeNode rootTreeNode = TreeNodeHelper.ToTreeNodes
                    (
                        rootTreeViewDataNodes: new[] { rootTreeViewDataNode },
                        clickEventFunc: (treeViewDataNode, level) =>
                                            new EventHandler((sender, args) =>
                                            {
                                                TreeNodeHelper.CreateClickEvent
                                                    (
                                                        ClickHandlers,
                                                        sender as TreeNode,
                                                        Document
                                                    );
                                            }),
                        contextMenuEventFunc: (node, level) => null,
                        pictureNameFunc: (node, level) => string.Empty
                    )
                    .First();
                rootTreeNode.Expanded = true;

                // The child node is attached before related children are added into it.
                TreeNode rentingContractsNode = CreateRentingContactsNode();
                rootTreeNode.Nodes.Add(rentingContractsNode);

                rootTreeNode.ContextMenu = rootTreeNode
                    .CreateContextMenuWithOpenMenuItem(Document);

                // The settings target rentingContractsNode, so the related contacts appear under
                // it rather than under the root.
                var relatedChildTreeNodeSettings = CreateRentingContactTreeNodeSettings(parentFid, rentingContractsNode);
                TreeNodeHelper.AddStandardRelatedChildTreeNodesWithDeleteFeatureContextMenu(
                    relatedChildTreeNodeSettings);

                // Computed only after the children are added, so it holds the distinct fids of the
                // expanded nodes below the root.
                long[] expandedFids = rootTreeNode.ExpandedChildNodesFids().Distinct().ToArray();

                // Both nodes carry the same fid array in Tag.
                rootTreeNode.Tag = expandedFids;
                rentingContractsNode.Tag = expandedFids;

                // The root joins the tree only once it is fully built.
                treeView.Nodes.Add(rootTreeNode);
            }

            // Runs in both branches, so an emptied tree is redrawn too.
            treeView.Refresh();
        }

        /// <summary>
        /// The filter template has a {0} slot for the duct fid, and FID_DUCT links each contact to
        /// its duct; passing RefreshRentingContractsTreeView lets the helper rebuild the tree, e.g.
        /// after its delete menu removes a contact.
        /// </summary>
        private TreeNodeRelatedChildrenSettings CreateRentingContactTreeNodeSettings(
            long parentFid,
            TreeNode rentingContactsNode) 
        {
            var result = TreeNodeRelatedChildrenSettings.Create(
                    parentFid,
                    Dialog,
                    "EL_DUCT_RENTING_CONTACT",
                    "FID_DUCT = {0}",
                    ClickHandlers,
                    string.Empty,
                    Resources.DuctDialogPlugIn_RentingContacts_DeleteMenuText,
                    "FID_DUCT",
                    Resources.genModulName,
                    destinationNode: rentingContactsNode,
                    refreshTreeviewAction: RefreshRentingContractsTreeView);

            // When the class is missing, the settings keep whatever converter factory Create gave
            // them.
            FeatureClass relatedFeatureClass = Dialog.Connection.FeatureClasses
                ["EL_DUCT_RENTING_CONTACT"];

            if (relatedFeatureClass is not null)
            {
                // Pairs the contact class with GetRentingContactFriendlyString, so contact nodes
                // show that text.
                var relatedFeatureClassFriendlyStringFactoryRelationship =
                    new KeyValuePair<FeatureClass, Func<Feature, string>>(
                            relatedFeatureClass, GetRentingContactFriendlyString);
                result.UserFriendlyStringConverterFactory = new UserFriendlyStringConverterFactory(
                        new[] { relatedFeatureClassFriendlyStringFactoryRelationship });
            }

            return result;
        }

        /// <summary>
        /// Builds "name (fid) - rate %", dropping parts that are empty: NAME_NUMBER "A7",
        /// RENTAL_RATE "25" and FID 101 give "A7 (101) - 25 %"; both empty give "(101)". A missing
        /// attribute yields null through the null-conditional and counts as empty.
        /// </summary>
        private string GetRentingContactFriendlyString(Feature featureRentingContact)
        {
            string nameNumber = featureRentingContact.Attributes["NAME_NUMBER"]?.ValueString;
            string rentalRate = featureRentingContact.Attributes["RENTAL_RATE"]?.ValueString;

            string first = string.IsNullOrEmpty(nameNumber)
                ? $"({featureRentingContact.FID})"
                : $"{nameNumber} ({featureRentingContact.FID})";
            string second = string.IsNullOrEmpty(rentalRate)
                ? string.Empty
                : $" - {rentalRate} %";

            return first + second;
        }

        /// <summary>
        /// The grouping node has text but no fid; its context menu offers adding a contact, and it
        /// starts expanded.
        /// </summary>
        private TreeNode CreateRentingContactsNode()
        {
            TreeNode rentingContactsNode = TreeNodeHelper.ToTreeNodes
                    (
                        rootTreeViewDataNodes: new[] { new TreeViewDataNode {
                            NodeText = Resources.DuctDialogPlugIn_RentingContactsNodeText
                        } },
                        clickEventFunc: (treeViewDataNode, level) =>
                                            new EventHandler((sender, args) =>
                                            {
                                                TreeNodeHelper.CreateClickEvent
                                                    (
                                                        ClickHandlers,
                                                        sender as TreeNode,
                                                        Document
                                                    );
                                            }),
                        contextMenuEventFunc: CreateRootRentingContractsTreeNodeContextMenu,
                        pictureNameFunc: (node, level) => string.Empty
                    ).First();
            rentingContactsNode.Expanded = true;

            return rentingContactsNode;
        }

        /// <summary>
        /// Both parameters are ignored, so every renting-contacts node gets the same one-item menu.
        /// </summary>
        private Menu CreateRootRentingContractsTreeNodeContextMenu(TreeViewDataNode _, int __)
        {
            Menu menu = new Menu();
            var addRentingContractMenuItem = new MenuItem { Text = Resources.DuctDialogPlugIn_AddDuctContactMenu };
            addRentingContractMenuItem.Click += (_, __) => AddDuctRentingContact();
            menu.MenuItems.Add(addRentingContractMenuItem);
            return menu;
        }

        /// <summary>
        /// Creates a contact linked through FID_DUCT to the current record's fid, stamps
        /// DATE_CREATION with local time and opens the new feature in its form.
        /// </summary>
        private void AddDuctRentingContact()
        {
            var fid = Dialog.Record.Fid();
            var feature = TreeNodeHelper.AddFeatureWithParentFid(
                Dialog,
                fid,
                "EL_DUCT_RENTING_CONTACT",
                "FID_DUCT",
                Resources.genModulName);
            feature.TrySetAttributeValue("DATE_CREATION", DateTime.Now);

            TreeNodeHelper.OpenFeatures(Dialog, feature);
        }

        /// <summary>
        /// Resets display options on the tree view and clears its nodes before each rebuild.
        /// </summary>
        private TreeView GetInitializedRentingContractsTreeView()
        {
            var treeView = rentingContractsTreeview.GetControlOrDefault();
            treeView.CheckBoxes = false;
            treeView.ShowPictures = false;
            treeView.Desktop.ShowPlusMinus = true;
            treeView.Desktop.BeforeCollapse += DesktopOnBeforeCollapse;
            treeView.Nodes.Clear();
            return treeView;
        }

        private void DesktopOnBeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
        }

        private void Duct_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The check runs first, even when the tree is not rebuilt below.
            modelAttributesChecker.Check(this, sender, e);

            // Without a record, or in AddSearch mode, the tree keeps its previous content.
            if (!Dialog.Record.Available || Dialog.Mode == DialogMode.AddSearch) { return; }

            RefreshRentingContractsTreeView();
        }
    }
}
