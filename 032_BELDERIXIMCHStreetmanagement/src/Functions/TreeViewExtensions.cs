using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    /// <summary>
    /// Provides extension methods for working with <see cref="TreeView"/> controls and <see cref="TreeNode"/> instances.
    /// This class enables data binding and TreeView initialization from <see cref="FeatureClass"/> or <see cref="Document"/> structures.
    /// </summary>
    public static class TreeViewExtensions
    {
        #region Fill TreeView

        /// <summary>
        /// Recursively expands all nodes in the specified TreeView.
        /// </summary>
        /// <param name="treeView">The TreeView control to expand.</param>
        public static void ExpandAll(this TreeView treeView)
        {
            // ToList takes a snapshot of the root nodes first, so the per-node expansion runs over
            // a fixed list; a null TreeView does nothing.
            treeView?.Nodes.OfType<TreeNode>().ToList().ForEach(ExpandAll);
        }

        /// <summary>
        /// Recursively expands the specified tree node and all its child nodes.
        /// </summary>
        /// <param name="treeNode">The TreeNode to expand.</param>
        public static void ExpandAll(this TreeNode treeNode)
        {
            if (treeNode == null)
            {
                return;
            }

            // The node is expanded before its children are visited, so a whole subtree ends up
            // open after one call; recursion depth equals tree depth.
            treeNode.Expanded = true;

            foreach (var subNode in treeNode.Nodes.OfType<TreeNode>())
            {
                ExpandAll(subNode);
            }
        }

        /// <summary>
        /// Recursively expands a collection of tree nodes and their child nodes.
        /// </summary>
        /// <param name="treeNodes">The collection of TreeNode objects to expand.</param>
        public static void ExpandAll(this IEnumerable<TreeNode> treeNodes)
        {
            if (treeNodes == null)
            {
                return;
            }

            foreach (TreeNode treeNode in treeNodes)
            {
                ExpandAll(treeNode);
            }
        }

        /// <summary>
        /// Creates a default double-click event handler for a tree node, based on its hierarchical level and type.
        /// If there is no data, the dialog of the feature class is opened; for the root node with children and for first-level nodes,
        /// the dialog of the clicked node is opened.
        /// </summary>
        /// <param name="treeviewDataNode">The data node representing the tree node.</param>
        /// <param name="level">The hierarchy level of the node.</param>
        /// <param name="resultTreeviewClickHandlers">Dictionary that stores node click handlers.</param>
        /// <param name="document">The Document context used to open dialogs.</param>
        /// <param name="noData"><c>true</c> if the node represents no data; otherwise, <c>false</c>.</param>
        /// <returns>An <see cref="EventHandler"/> delegate for the node's double-click event, or <c>null</c> if no handler is needed.</returns>
        private static EventHandler CreateDefaultClickEventFactoryMethod(TreeViewDataNode treeviewDataNode, int level, Dictionary<TreeNode, ClickHandler> resultTreeviewClickHandlers, Document document, bool noData)
        {
            // With no data the only child is the placeholder node, so every node opens the feature
            // class dialog instead of a feature dialog.
            if (noData)
            {
                return (object sender, EventArgs args) =>
                {
                    CreateDefaultClickParentEvent(resultTreeviewClickHandlers, (TreeNode)sender, document);
                };
            }
            else if ((treeviewDataNode.ChildNodes.Any() && level == 0) || level == 1)
            {
                return (object sender, EventArgs args) =>
                {
                    CreateDefaultClickEvent(resultTreeviewClickHandlers, (TreeNode)sender, document);
                };
            }

            return null;
        }

        /// <summary>
        /// Registers a click handler for a <see cref="TreeNode"/> that, when activated, opens the dialog
        /// belonging to the node in the given <see cref="Document"/>.
        /// </summary>
        /// <param name="clickHandlers">Dictionary of <see cref="TreeNode"/> and their associated <see cref="ClickHandler"/> instances.</param>
        /// <param name="treeNode">The tree node that triggers the dialog opening action.</param>
        /// <param name="document">The Document instance used to open the dialog.</param>
        private static void CreateDefaultClickEvent(Dictionary<TreeNode, ClickHandler> clickHandlers, TreeNode treeNode, Document document)
        {
            // One ClickHandler is kept per TreeNode, so repeated clicks reuse the same handler and
            // its timer instead of adding a new one each time.
            if (!clickHandlers.ContainsKey(treeNode))
            {
                clickHandlers.Add(treeNode, new ClickHandler(null,
                    () => { TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document); }
                ));
            }

            // The dialog is not opened directly; the click is passed to the handler's timer, which
            // runs the registered action.
            clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
        }

        /// <summary>
        /// Registers a click handler for a <see cref="TreeNode"/> without data by resolving its related <see cref="FeatureClass"/>
        /// from the associated <see cref="Document"/>; the handler opens the dialog of that feature class.
        /// </summary>
        /// <param name="clickHandlers">Dictionary of <see cref="TreeNode"/> and their associated <see cref="ClickHandler"/> instances.</param>
        /// <param name="treeNode">The tree node that triggers the dialog opening action.</param>
        /// <param name="document">The Document instance providing the <see cref="FeatureClass"/> and the dialog.</param>
        private static void CreateDefaultClickParentEvent(Dictionary<TreeNode, ClickHandler> clickHandlers, TreeNode treeNode, Document document)
        {
            if (!clickHandlers.ContainsKey(treeNode))
            {
                // The Tag is expected to hold the list of IDs; in the no-data case the first entry
                // is the feature class ID added by FillTreeView. An empty list yields 0 and the
                // click is ignored.
                var caption = ((IEnumerable<long>)treeNode.Tag).FirstOrDefault();

                if (caption <= 0)
                {
                    return;
                }

                var featureClass = (FeatureClass)document.Connection.FeatureClasses.Get((long)caption);

                // If the feature class cannot be resolved no handler is added, and the indexer
                // below then throws KeyNotFoundException for this node.
                if (featureClass != null)
                {
                    clickHandlers.Add(treeNode, new ClickHandler(null,
                        () => { document.OpenDialog(featureClass.Name, string.Empty); }
                    ));
                }
            }

            clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
        }

        /// <summary>
        /// Populates a <see cref="TreeView"/> control with features from a given <see cref="FeatureClass"/> collection.
        /// Each feature is represented by a <see cref="TreeViewDataNode"/> and added to the tree view with a default context menu and double-click behavior.
        /// </summary>
        /// <param name="tv">The TreeView control to populate.</param>
        /// <param name="featureClass">The FeatureClass containing the features to display.</param>
        /// <param name="linkedFeatures">The collection of Features to add as child nodes.</param>
        /// <param name="title">The title displayed as the parent node.</param>
        /// <param name="document">The Document context used for dialogs and actions.</param>
        /// <param name="contextMenu">Context menu to assign to all nodes.</param>
        public static void FillTreeView(this TreeView tv, FeatureClass featureClass, IEnumerable<Feature> linkedFeatures, string title, Document document, Menu contextMenu)
        {
            var viewNode = new TreeViewDataNode
            {
                NodeText = title
            };

            // This flag is passed on to the default fill so the click factory knows every node
            // should open the feature class dialog.
            bool noData = !linkedFeatures.Any();

            if (noData)
            {
                var empty = new TreeViewDataNode
                {
                    NodeText = Resources.TreeViewNoDetails
                };
                // The placeholder child keeps the root expandable, and the feature class ID stands
                // in for feature IDs so the click can find the class.
                viewNode.AddChild(empty);
                viewNode.AddFid(featureClass.ID);
            }
            else
            {
                var converter = UserFriendlyStringConverterFactory.CreateDefaultConvertFunction(featureClass, false);
                UserFriendlyStringConverterFactory factory = new UserFriendlyStringConverterFactory(new List<KeyValuePair<FeatureClass, Func<Feature, string>>> { new KeyValuePair<FeatureClass, Func<Feature, string>>(featureClass, converter) });

                // Children are ordered by FID, so the list is stable whatever order the caller
                // supplies; the other overloads keep the input order.
                foreach (var feature in linkedFeatures.OrderBy(item => item.FID))
                {
                    var node = new TreeViewDataNode();
                    node.NodeText =
                        feature.ToUserFriendlyString(factory);

                    node.AddFid(feature.FID);

                    viewNode.AddChild(node);
                    // The root collects every child FID, so the title node refers to all listed
                    // features together.
                    viewNode.AddFid(feature.FID);
                }
            }

            tv.FillDefaultTreeView(viewNode, document, contextMenu, noData);
        }

        /// <summary>
        /// Populates a <see cref="TreeView"/> control with features from a given <see cref="FeatureClass"/> collection and attaches a custom click action to each generated <see cref="TreeNode"/>.
        /// Each feature is represented by a <see cref="TreeViewDataNode"/> and added to the tree view with a default context menu.
        /// </summary>
        /// <param name="tv">The TreeView control to populate.</param>
        /// <param name="featureClass">The FeatureClass containing the features to display.</param>
        /// <param name="linkedFeatures">The collection of Features to add as child nodes.</param>
        /// <param name="title">The title displayed as the parent node.</param>
        /// <param name="document">The Document context used for dialogs and actions.</param>
        /// <param name="contextMenu">Context menu to assign to all nodes.</param>
        /// <param name="action">A custom action invoked when a tree node is clicked. Receives a click handler dictionary, the clicked node, and the active document.</param>
        public static void FillTreeView(this TreeView tv, FeatureClass featureClass, IEnumerable<Feature> linkedFeatures, string title, Document document, Menu contextMenu, Action<Dictionary<TreeNode, ClickHandler>, TreeNode, Document> action)
        {
            var viewNode = new TreeViewDataNode
            {
                NodeText = title
            };

            if (!linkedFeatures.Any())
            {
                var empty = new TreeViewDataNode
                {
                    NodeText = Resources.TreeViewNoDetails
                };
                viewNode.AddChild(empty);
                viewNode.AddFid(featureClass.ID);
            }
            else
            {
                var converter = UserFriendlyStringConverterFactory.CreateDefaultConvertFunction(featureClass, false);
                UserFriendlyStringConverterFactory factory = new UserFriendlyStringConverterFactory(new List<KeyValuePair<FeatureClass, Func<Feature, string>>> { new KeyValuePair<FeatureClass, Func<Feature, string>>(featureClass, converter) });

                // Unlike the default overload, the input order is kept here.
                foreach (var feature in linkedFeatures)
                {
                    var node = new TreeViewDataNode();
                    node.NodeText =
                        feature.ToUserFriendlyString(factory);

                    node.AddFid(feature.FID);

                    viewNode.AddChild(node);
                    viewNode.AddFid(feature.FID);
                }
            }

            tv.FillTreeView(viewNode, action, document, contextMenu);
        }

        /// <summary>
        /// Populates a <see cref="TreeView"/> control with features, using a dictionary of features and their corresponding display strings.
        /// Each feature is represented by a <see cref="TreeViewDataNode"/> and added to the tree view with a default context menu.
        /// </summary>
        /// <param name="tv">The TreeView control to populate.</param>
        /// <param name="featureClass">The FeatureClass associated with the features.</param>
        /// <param name="linkedFeatures">A dictionary of Feature objects and their corresponding display strings.</param>
        /// <param name="title">The title displayed as the parent node.</param>
        /// <param name="document">The Document context used for dialogs and actions.</param>
        /// <param name="contextMenu">Context menu to assign to all nodes.</param>
        public static void FillTreeView(this TreeView tv, FeatureClass featureClass, Dictionary<Feature, string> linkedFeatures, string title, Document document, Menu contextMenu)
        {
            var viewNode = new TreeViewDataNode
            {
                NodeText = title
            };

            bool noData = !linkedFeatures.Any();

            if (noData)
            {
                var empty = new TreeViewDataNode
                {
                    NodeText = Resources.TreeViewNoDetails
                };
                viewNode.AddChild(empty);
                viewNode.AddFid(featureClass.ID);
            }
            else
            {
                foreach (var feature in linkedFeatures)
                {
                    var node = new TreeViewDataNode();
                    node.NodeText =
                        feature.Value;

                    node.AddFid(feature.Key.FID);

                    viewNode.AddChild(node);
                    viewNode.AddFid(feature.Key.FID);
                }
            }

            tv.FillDefaultTreeView(viewNode, document, contextMenu, noData);
        }

        /// <summary>
        /// Populates a <see cref="TreeView"/> control with features, using a dictionary of features and their corresponding display strings.
        /// Each feature is represented by a <see cref="TreeViewDataNode"/> and added to the tree view with a default context menu.
        /// </summary>
        /// <param name="tv">The TreeView control to populate.</param>
        /// <param name="featureClass">The FeatureClass associated with the features.</param>
        /// <param name="linkedFeatures">A dictionary of Feature objects and their corresponding display strings.</param>
        /// <param name="title">The title displayed as the parent node.</param>
        /// <param name="document">The Document context used for dialogs and actions.</param>
        /// <param name="contextMenu">Context menu to assign to all nodes.</param>
        /// <param name="action">A custom action invoked when a tree node is clicked. Receives a click handler dictionary, the clicked node, and the active document.</param>
        public static void FillTreeView(this TreeView tv, FeatureClass featureClass, Dictionary<Feature, string> linkedFeatures, string title, Action<Dictionary<TreeNode, ClickHandler>, TreeNode, Document> action, Document document, Menu contextMenu)
        {
            var viewNode = new TreeViewDataNode
            {
                NodeText = title
            };

            if (!linkedFeatures.Any())
            {
                var empty = new TreeViewDataNode
                {
                    NodeText = Resources.TreeViewNoDetails
                };
                viewNode.AddChild(empty);
                viewNode.AddFid(featureClass.ID);
            }
            else
            {
                foreach (var feature in linkedFeatures)
                {
                    var node = new TreeViewDataNode();
                    node.NodeText =
                        feature.Value;

                    node.AddFid(feature.Key.FID);

                    viewNode.AddChild(node);
                    viewNode.AddFid(feature.Key.FID);
                }
            }

            tv.FillTreeView(viewNode, action, document, contextMenu);
        }

        /// <summary>
        /// Populates a <see cref="TreeView"/> control starting from a parent <see cref="TreeViewDataNode"/>
        /// and attaches a dynamic click event for each node using the provided action.
        /// </summary>
        /// <param name="tv">The TreeView control to populate.</param>
        /// <param name="parentNode">The root TreeViewDataNode containing the full hierarchy of data nodes.</param>
        /// <param name="action">A custom action invoked when a tree node is clicked.</param>
        /// <param name="document">The Document context used for dialogs and actions.</param>
        /// <param name="contextMenu">Context menu to assign to all nodes.</param>
        public static void FillTreeView(this TreeView tv, TreeViewDataNode parentNode, Action<Dictionary<TreeNode, ClickHandler>, TreeNode, Document> action, Document document, Menu contextMenu = null)
        {
            // Clearing first means each call replaces the tree content; a fresh handler dictionary
            // is made so handlers of removed nodes are not reused.
            tv.Nodes.Clear();
            var resultTreeviewClickHandlers = new Dictionary<TreeNode, ClickHandler>();
            // Every node at every level gets the same wrapper around the custom action, unlike the
            // default fill, which limits handlers by level.
            foreach (TreeNode node in TreeNodeHelper.ToTreeNodes(new[] { parentNode },
                 (treeDataNode, level) => new EventHandler((object sender, EventArgs args) => { action((Dictionary<TreeNode, ClickHandler>)resultTreeviewClickHandlers, (TreeNode)sender, document); }),
                 (node, level) => contextMenu,
                 (node, level) => string.Empty))
            {
                node.ExpandAll();
                tv.Nodes.Add(node);
            }

            tv.Refresh();
        }

        /// <summary>
        /// Fills a <see cref="TreeView"/> control with hierarchical data and assigns a contextual menu.
        /// </summary>
        /// <param name="tv">The TreeView to populate.</param>
        /// <param name="parentNode">The root data node object.</param>
        /// <param name="document">The Document object.</param>
        /// <param name="contextMenu">The context menu for the TreeNodes.</param>
        /// <param name="noData"><c>true</c> if there is no data to display; otherwise, <c>false</c>.</param>
        private static void FillDefaultTreeView(this TreeView tv, TreeViewDataNode parentNode, Document document, Menu contextMenu, bool noData)
        {
            // Same replace-and-rebuild as the action overload, but handlers come from the
            // level-based factory.
            tv.Nodes.Clear();
            var resultTreeviewClickHandlers = new Dictionary<TreeNode, ClickHandler>();
            foreach (TreeNode node in TreeNodeHelper.ToTreeNodes(new[] { parentNode },
                 (treeDataNode, level) => CreateDefaultClickEventFactoryMethod(treeDataNode, level, resultTreeviewClickHandlers, document, noData),
                 (node, level) => contextMenu,
                 (node, level) => string.Empty))

            {
                node.ExpandAll();
                tv.Nodes.Add(node);
            }

            tv.Refresh();
        }
        #endregion
    }
}
