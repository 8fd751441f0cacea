/*
 * Converts TreeViewDataNode hierarchies into Autodesk TreeNode trees and wires each node's click
 * handler, context menu and picture file through caller-supplied delegates, which receive the node
 * and its depth (0 for the roots). The Fids of each data node travel as a long[] in TreeNode.Tag,
 * and the dialog-opening and Fid-collecting methods read them back from there later. The
 * related-children path takes a TreeNodeRelatedChildrenSettings, loads child data nodes through
 * TreeViewDataHelper.GetChildDataNodes and appends the converted nodes to its DestinationNode,
 * with menus that open, detach or delete the child feature. Feature edits run inside
 * TryHelper.TrySaveFeature, with a callback that shows prompts through the application's
 * MessageBox.
 */
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Helper für die Arbeit mit TreeNodes.
    /// </summary>
    public static class TreeNodeHelper
    {
        /// <summary>
        /// Delegat für die Erzeugung von ClickEvents.
        /// </summary>
        public delegate EventHandler ClickEventFunc(TreeViewDataNode treeViewDataNode, int level);

        /// <summary>
        /// Delegat für die Erzeugung von ContextMenus
        /// </summary>
        public delegate Menu ContextMenuEventFunc(TreeViewDataNode treeViewDataNode, int level);

        /// <summary>
        /// Delegat für die Ermittlung des PictureFilenames.
        /// </summary>
        public delegate string PictureNameFunc(TreeViewDataNode treeViewDataNode, int level);

        /// <summary>
        /// Wandelt die <see cref="TreeViewDataNode"/>s in <see cref="TreeNode"/>s um.
        /// <paramref name="clickEventFunc"/>, <paramref name="contextMenuEventFunc"/> und <paramref name="pictureNameFunc"/> können nicht <c>null</c> sein.
        /// </summary>
        /// <param name="rootTreeViewDataNodes">Die zu konvertierenden <see cref="TreeViewDataNode"/>s.</param>
        /// <param name="clickEventFunc">Delegate zur Erzeugung eines ClickEvents.</param>
        /// <param name="contextMenuEventFunc">Delegate zur Erzeugung eines ContextMenus.</param>
        /// <param name="pictureNameFunc">Delegate zur Ermittlung eines Picture-Filenames.</param>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn ein Delegat <c>null</c> ist.</exception>
        /// <returns>Eine Liste der <see cref="TreeNode"/>s.</returns>
        public static IEnumerable<TreeNode> ToTreeNodes(this IEnumerable<TreeViewDataNode> rootTreeViewDataNodes, ClickEventFunc clickEventFunc, ContextMenuEventFunc contextMenuEventFunc, PictureNameFunc pictureNameFunc)
        {
            // ToTreeNodes is not itself an iterator, so these null checks throw at call time. The
            // conversion in ToTreeNodesInternal runs only when the result is enumerated.
            if (clickEventFunc is null)
            {
                throw new ArgumentNullException(nameof(clickEventFunc));
            }

            if (contextMenuEventFunc is null)
            {
                throw new ArgumentNullException(nameof(contextMenuEventFunc));
            }

            if (pictureNameFunc is null)
            {
                throw new ArgumentNullException(nameof(pictureNameFunc));
            }

            return ToTreeNodesInternal(rootTreeViewDataNodes, 0, clickEventFunc, contextMenuEventFunc, pictureNameFunc);
        }

        /// <summary>
        /// Lazy over the roots: each root and its whole subtree are converted when the caller
        /// enumerates to that root. Enumerating twice builds fresh TreeNode instances and calls the
        /// delegates again.
        /// </summary>
        private static IEnumerable<TreeNode> ToTreeNodesInternal(IEnumerable<TreeViewDataNode> treeViewDataNodes, int level, ClickEventFunc clickEventFunc, ContextMenuEventFunc contextMenuEventFunc, PictureNameFunc pictureNameFunc)
        {
            foreach (var treeViewDataNode in treeViewDataNodes)
            {
                yield return ToTreeNode(treeViewDataNode, level, clickEventFunc, contextMenuEventFunc, pictureNameFunc);
            }
        }
        private static TreeNode ToTreeNode(TreeViewDataNode treeViewDataNode, int level, ClickEventFunc clickEventFunc, ContextMenuEventFunc contextMenuEventFunc, PictureNameFunc pictureNameFunc)
        {
            // Fids are copied into a long[] in Tag. OpenDialogOnNodeClick reads Tag as
            // IEnumerable<long>, while ExpandedChildNodesFids reads it as long[], so storing any
            // other type would hide the node's Fids from the latter.
            var treeNode = new TreeNode
            {
                Tag = treeViewDataNode.Fids.ToArray()
            };

            // The three delegates are called once per node, in this order: click, context menu,
            // picture.
            SetClickEvent(treeNode, treeViewDataNode, level, clickEventFunc);
            SetContextMenu(treeNode, treeViewDataNode, level, contextMenuEventFunc);
            treeNode.PictureFile = pictureNameFunc.Invoke(treeViewDataNode, level);
            treeNode.Text = treeViewDataNode.NodeText;

            // Children are built eagerly and recursively with level + 1. For a root with a child
            // that has its own child, the delegates see levels 0, 1 and 2.
            ++level;
            foreach (var childNode in treeViewDataNode.ChildNodes)
            {
                treeNode.Nodes.Add(ToTreeNode(childNode, level, clickEventFunc, contextMenuEventFunc, pictureNameFunc));
            }

            return treeNode;
        }

        private static void SetContextMenu(TreeNode node, TreeViewDataNode treeViewDataNode, int level, ContextMenuEventFunc contextMenuEventFunc)
        {
            // A null menu from the delegate leaves the node's ContextMenu untouched.
            var contexMenu = contextMenuEventFunc.Invoke(treeViewDataNode, level);
            if (HasContextMenu(contexMenu))
            {
                node.ContextMenu = contexMenu;
            }
        }

        private static bool HasContextMenu(Menu contextMenu)
        {
            return contextMenu != null;
        }

        private static void SetClickEvent(TreeNode node, TreeViewDataNode treeViewDataNode, int level, ClickEventFunc clickEventFunc)
        {
            // A null handler makes the node non-clickable. Otherwise the node is marked clickable
            // and the handler is subscribed to Click.
            var clickEvent = clickEventFunc.Invoke(treeViewDataNode, level);
            var clickable = HasClickEvent(clickEvent);
            node.Clickable = clickable;
            if (clickable)
            {
                node.Click += clickEvent;
            }

        }

        private static bool HasClickEvent(EventHandler clickEvent)
        {
            return clickEvent != null;
        }

        /// <summary>
        /// Does nothing when the node or the document is null, or when Tag holds no
        /// IEnumerable&lt;long&gt; or an empty one. Otherwise the Fids are materialised into a list
        /// and passed to OpenDialogAndActivateFirst.
        /// </summary>
        public static void OpenDialogOnNodeClick(this TreeNode treeNode, Document document)
        {
            if (treeNode is null || document is null)
            {
                return;
            }

            var fidList = (treeNode.Tag as IEnumerable<long> ?? Enumerable.Empty<long>()).ToList();
            if (!fidList.Any())
            {
                return;
            }

            document.OpenDialogAndActivateFirst(fidList);
        }

        /// <summary>
        /// Unlike the TreeNode overload, this one has no null check. The Fids come straight from
        /// the data node, and nothing is opened when it has none.
        /// </summary>
        public static void OpenDialog(TreeViewDataNode treeViewDataNode, Document document)
        {
            if (treeViewDataNode.Fids.Any())
            {
                document.OpenDialogAndActivateFirst(treeViewDataNode.Fids);
            }
        }

        /// <summary>
        /// Returns -1 for a null view or one without nodes. Otherwise it returns the largest depth
        /// among the root nodes, as counted by the TreeNode overload.
        /// </summary>
        public static int CalculateDeepestLevel(TreeView treeView)
        {
            if (treeView is null || treeView.Nodes.Count == 0)
            {
                return -1;
            }

            return treeView.Nodes.Cast<TreeNode>().Select(CalculateDeepestLevel).Max();
        }

        /// <summary>
        /// Counts a leaf as 1 and each parent as one more than its deepest child. For example, a
        /// root with one child that has one child gives 1, then 2, then 3. Only a direct null
        /// argument returns -1.
        /// </summary>
        public static int CalculateDeepestLevel(TreeNode treeNode)
        {
            if (treeNode is null)
            {
                return -1;
            }

            var levelArray = treeNode.Nodes.Cast<TreeNode>().Select(CalculateDeepestLevel).ToArray();

            return levelArray.Length > 0 ? (levelArray.Max()) + 1 : 1;
        }

        /// <summary>
        /// Both wrappers pass a menu factory to AddStandardRelatedChildTreeNodesWitContextMenu.
        /// They differ only in whether the second menu entry detaches or deletes the child feature.
        /// </summary>
        public static void AddStandardRelatedChildTreeNodesWithDetachFromParentContextMenu(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings)
        {
            AddStandardRelatedChildTreeNodesWitContextMenu(treeNodeRelatedChildrenSettings, CreateTreeviewContextMenuWithDetachMenu);
        }

        public static void AddStandardRelatedChildTreeNodesWithDeleteFeatureContextMenu(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings)
        {
            AddStandardRelatedChildTreeNodesWitContextMenu(treeNodeRelatedChildrenSettings, CreateTreeviewContextMenuWithDeleteMenu);
        }


        /// <summary>
        /// Loads the child features bound to ParentFid through ChildFilterWhereFormat, converts
        /// them and appends each one to DestinationNode, keeping any nodes already there. Every
        /// node gets a click handler, because the click delegate never returns null, and every node
        /// gets an empty picture file name.
        /// </summary>
        public static void AddStandardRelatedChildTreeNodesWitContextMenu(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, Func<TreeNodeRelatedChildrenSettings, TreeViewDataNode, int, Menu> createContextMenuFunc)
        {
            createContextMenuFunc.ThrowIfIsNull(nameof(createContextMenuFunc));

            // Adapts the settings-aware factory to the ContextMenuEventFunc signature by capturing
            // the settings.
            ContextMenuEventFunc contextMenuEventFunc = (node, level) => createContextMenuFunc(treeNodeRelatedChildrenSettings, node, level);

            var settings = treeNodeRelatedChildrenSettings;

            foreach (var treeNode in TreeNodeHelper.ToTreeNodes(TreeViewDataHelper.GetChildDataNodes(settings.ParentFid, settings.ChildFeatureClassName, settings.ChildFilterWhereFormat, settings.Connection, settings.UserFriendlyStringConverterFactory), (node, level) =>
            {
                // The handler finds the clicked node through sender, so one lambda shape serves
                // every node, while CreateClickEvent keys its cache on that node.
                return (sender, args) =>
                {
                    CreateClickEvent(settings.ClickHandlers, sender as TreeNode, settings.Dialog.Document);
                };
            }, contextMenuEventFunc, (node, level) => string.Empty))
            {
                treeNodeRelatedChildrenSettings.DestinationNode.Nodes.Add(treeNode);
            }
        }

        /// <summary>
        /// Keeps one ExtendedClickHandler per TreeNode in the shared dictionary, created on the
        /// first click with an action that opens the node's Fids. Each click is forwarded to
        /// StartTimer_Click on that same instance, so repeated clicks on one node reach the same
        /// handler.
        /// </summary>
        public static void CreateClickEvent(Dictionary<TreeNode, ExtendedClickHandler> clickHandlers, TreeNode treeNode, Document document)
        {
            if (!clickHandlers.ContainsKey(treeNode))
            {
                clickHandlers.Add(treeNode, new ExtendedClickHandler(null, () =>
                {
                    TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
                }));
            }

            clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
        }

        private static Menu CreateTreeviewContextMenuWithDetachMenu(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode, int level)
        {
            var contextMenu = new Menu();
            // The open entry comes first and is added only when AddOpenMenu is set. The detach
            // item carries no Text of its own; its caption is passed as the second argument to
            // Add.
            AddOpenMenuItem(treeNodeRelatedChildrenSettings, treeViewDataNode, contextMenu);
            contextMenu.MenuItems.Add(CreateDetachMenuItem(treeNodeRelatedChildrenSettings, treeViewDataNode), treeNodeRelatedChildrenSettings.DetachMenuText);
            return contextMenu;
        }

        private static Menu CreateTreeviewContextMenuWithDeleteMenu(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode, int level)
        {
            var contextMenu = new Menu();
            AddOpenMenuItem(treeNodeRelatedChildrenSettings, treeViewDataNode, contextMenu);
            contextMenu.MenuItems.Add(CreateDeleteMenuItem(treeNodeRelatedChildrenSettings, treeViewDataNode), treeNodeRelatedChildrenSettings.DetachMenuText);
            return contextMenu;
        }

        /// <summary>
        /// Throws on any null argument. AddOpenMenu is read here, so changing it on the settings
        /// affects only menus built afterwards.
        /// </summary>
        public static void AddOpenMenuItem(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode, Menu contextMenu)
        {
            treeNodeRelatedChildrenSettings.ThrowIfIsNull(nameof(treeNodeRelatedChildrenSettings));
            treeViewDataNode.ThrowIfIsNull(nameof(treeViewDataNode));
            contextMenu.ThrowIfIsNull(nameof(contextMenu));

            if (treeNodeRelatedChildrenSettings.AddOpenMenu)
            {
                contextMenu.MenuItems.Add(TreeNodeHelper.CreateOpenMenuItem(treeNodeRelatedChildrenSettings, treeViewDataNode));
            }
        }

        public static MenuItem CreateOpenMenuItem(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode)
        {
            treeNodeRelatedChildrenSettings.ThrowIfIsNull(nameof(treeNodeRelatedChildrenSettings));
            treeViewDataNode.ThrowIfIsNull(nameof(treeViewDataNode));

            // Delegates to the TreeViewDataNode overload, using the settings' OpenMenuText and the
            // dialog's document.
            return CreateOpenMenuItem(treeNodeRelatedChildrenSettings.OpenMenuText, treeViewDataNode, treeNodeRelatedChildrenSettings.Dialog.Document);
        }

        /// <summary>
        /// The data node is captured, so a click opens its Fids as they are at click time. A null
        /// openMenuText falls back to the resource text.
        /// </summary>
        public static MenuItem CreateOpenMenuItem(string openMenuText, TreeViewDataNode treeViewDataNode, Document document)
        {
            treeViewDataNode.ThrowIfIsNull(nameof(treeViewDataNode));
            document.ThrowIfIsNull(nameof(document));

            var menuItem = new MenuItem
            {
                Text = openMenuText ?? Resources.TreeNodeRelatedChildrenSettings_NodeOpenMenuText
            };
            menuItem.Click += (sender, args) =>
            {
                OpenDialog(treeViewDataNode, document);
            };
            return menuItem;
        }

        /// <summary>
        /// This variant reads the Fids from the TreeNode's Tag at click time, through
        /// OpenDialogOnNodeClick.
        /// </summary>
        public static MenuItem CreateOpenMenuItem(string openMenuText, TreeNode treeNode, Document document)
        {
            treeNode.ThrowIfIsNull(nameof(treeNode));
            document.ThrowIfIsNull(nameof(document));

            var menuItem = new MenuItem
            {
                Text = openMenuText ?? Resources.TreeNodeRelatedChildrenSettings_NodeOpenMenuText
            };
            menuItem.Click += (sender, args) =>
            {
                OpenDialogOnNodeClick(treeNode, document);
            };
            return menuItem;
        }

        /// <summary>
        /// Erstellt ein Kontextmenü mit einer Öffnenoption. Kann mittels <c>MenuItems.Add()</c> mit zusätzlichen Einträgen versehen werden.
        /// </summary>
        /// <param name="treeNode">Der TreeNode, der den Bezug herstellt.</param>
        /// <param name="document">Das Dokument, in dem der Dialog geöffnet wird.</param>
        /// <param name="openMenuText">Text für die Öffnen-Option. Default: "Open".</param>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn <paramref name="treeNode"/> und oder <paramref name="document"/> null sind.</exception>
        /// <returns>Ein Contextmenu mit einer Öffnen-Option.</returns>
        public static Menu CreateContextMenuWithOpenMenuItem(this TreeNode treeNode, Document document, string openMenuText = "Open")
        {
            if (treeNode is null)
            {
                throw new ArgumentNullException(nameof(treeNode));
            }

            if (document is null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Passing null for openMenuText yields the resource text rather than the "Open"
            // default, because CreateOpenMenuItem substitutes it.
            return new Menu()
            {
                MenuItems =
                {
                    CreateOpenMenuItem(openMenuText, treeNode, document)
                }
            };
        }

        private static MenuItem CreateDetachMenuItem(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode)
        {
            var menuItem = new MenuItem();
            menuItem.Click += (sender, args) =>
            {
                DetachFromParent(treeNodeRelatedChildrenSettings, treeViewDataNode);
            };
            return menuItem;
        }

        private static MenuItem CreateDeleteMenuItem(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode)
        {
            var menuItem = new MenuItem();
            menuItem.Click += (sender, args) =>
            {
                DeleteChildFeature(treeNodeRelatedChildrenSettings, treeViewDataNode);
            };
            return menuItem;
        }

        private static void DeleteChildFeature(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode)
        {
            // Deletes the feature for the node's first Fid, looking up its class by name on the
            // dialog's connection at click time. If the name resolves to nothing, the delete is
            // skipped but the refresh still runs.
            TryHelper.TrySaveFeature((prompt, title, icon) =>
            {
                ShowMessage(treeNodeRelatedChildrenSettings.Dialog.ApplicationObject, prompt, title, icon);
            }, () =>
            {
                treeNodeRelatedChildrenSettings.Dialog.Connection.FeatureClasses[treeNodeRelatedChildrenSettings.ChildFeatureClassName]?.DeleteFeature(treeViewDataNode.Fids.First());
                treeNodeRelatedChildrenSettings.RefreshTreeviewAction.Invoke();
            }, treeNodeRelatedChildrenSettings.ModuleName);
        }

        private static void DetachFromParent(TreeNodeRelatedChildrenSettings treeNodeRelatedChildrenSettings, TreeViewDataNode treeViewDataNode)
        {
            TryHelper.TrySaveFeature((prompt, title, icon) =>
            {
                ShowMessage(treeNodeRelatedChildrenSettings.Dialog.ApplicationObject, prompt, title, icon);
            }, () =>
            {
                // Uses the ChildFeatureClass cached when the settings were created. The step
                // clears DetachAttributeName and writes the feature back, and the refresh runs
                // even if no feature was found.
                var featureClass = treeNodeRelatedChildrenSettings.ChildFeatureClass;
                var feature = featureClass.GetFeature(treeViewDataNode.Fids.First());
                if (feature is not null)
                {
                    feature.TrySetAttributeValue<long>(treeNodeRelatedChildrenSettings.DetachAttributeName, null);
                    featureClass.UpdateFeature(ref feature);
                }

                treeNodeRelatedChildrenSettings.RefreshTreeviewAction.Invoke();
            }, treeNodeRelatedChildrenSettings.ModuleName);
        }

        /// <summary>
        /// Adapts the three-argument prompt callback expected by TrySaveFeature to
        /// Application.MessageBox.
        /// </summary>
        private static void ShowMessage(Application application, string prompt, string title, System.Windows.Forms.MessageBoxIcon icon)
        {
            application.MessageBox(prompt, title, icon);
        }

        /// <summary>
        /// Returns the Fids of the child-treenodes. Including expanded nodes-
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <returns>The Fids of the child-treenodes.</returns>
        public static IEnumerable<long> ExpandedChildNodesFids(this TreeNode parentNode)
        {
            // Iterator: a null parent yields nothing. The parent's own Tag is never included, only
            // nodes reached from its Nodes through Expand.
            if (parentNode is null)
            {
                yield break;
            }

            // Tags are cast with as long[], so nodes without a Tag, or with another Tag type,
            // contribute nothing. Nodes built by ToTreeNode store long[] and are therefore picked
            // up.
            foreach (var fidArray in parentNode.Nodes.OfType<TreeNode>().Expand(getNodes => getNodes.Nodes.OfType<TreeNode>()).Select(node => node.Tag as long[]))
            {
                if (fidArray is not null)
                {
                    foreach (var fid in fidArray)
                    {
                        // Nullcheck erforderlich, da in Nodes Fids als Tag liegen können aber nicht müssen.
                        yield return fid;
                    }
                }
            }
        }

        public static Feature AddFeatureWithParentFid(Dialog dialog, long parentFid, string newFeatureClassName, string parentAttributeName, string moduleName)
        {
            // Stays null unless the action gets past InsertFeature. Callers therefore get null
            // when the class name resolves to nothing or when CreateFeature returns null.
            Feature addedFeature = null;
            TryHelper.TrySaveFeature((prompt, title, icon) =>
            {
                ShowMessage(dialog.ApplicationObject, prompt, title, icon);
            }, () =>
            {
                var featureClass = dialog.Connection.FeatureClasses[newFeatureClassName];
                var feature = featureClass?.CreateFeature();
                if (feature is not null)
                {
                    // Links the new feature to its parent by writing parentFid into
                    // parentAttributeName before insertion. InsertFeature takes the feature by
                    // ref, and the resulting instance is what gets returned.
                    feature.TrySetAttributeValue<long>(parentAttributeName, parentFid);
                    featureClass.InsertFeature(ref feature);
                    addedFeature = feature;
                }
            }, moduleName);

            return addedFeature;
        }

        public static void OpenFeatures(Dialog dialog, Feature newFeature)
        {
            dialog.ThrowIfIsNull(nameof(dialog));

            // After the dialog check, a null feature is ignored; otherwise it is wrapped in a
            // one-element array for the list overload.
            if (newFeature is not null)
            {
                OpenFeatures(dialog, new[] { newFeature });
            }
        }

        public static void OpenFeatures(Dialog dialog, IEnumerable<Feature> newFeatures)
        {
            dialog.ThrowIfIsNull(nameof(dialog));

            // Nothing is opened, and no FeatureList is built, when the sequence is null or empty.
            if (!newFeatures.EmptyIfNull().Any())
            {
                return;
            }

            var featureList = new FeatureList(newFeatures);
            dialog.Document.OpenDialogAndActivateFirst(featureList);
        }

        /// <summary>
        /// Placeholder nodes are Windows Forms TreeNodes, not the Autodesk TreeNode used elsewhere
        /// here, and they carry only a resource text.
        /// </summary>
        public static System.Windows.Forms.TreeNode GetDefaultNoObjectNode()
        {
            return GetNode(Resources.TreeViewNoObjectSelected);
        }

        public static System.Windows.Forms.TreeNode GetDefaultWrongObjectNode()
        {
            return GetNode(Resources.TreeViewWrongObjectSelected);
        }

        /// <summary>
        /// expand defaults to true, so the node is already expanded before any caller adds it.
        /// </summary>
        private static System.Windows.Forms.TreeNode GetNode(string text, bool expand = true)
        {
            var node = new System.Windows.Forms.TreeNode();
            node.Text = text;
            if (expand)
            {
                node.Expand();
            }

            return node;
        }
    }
}
