using Autodesk.Map.IM.Forms;
using System.Collections.Generic;
using System.Linq;


namespace BELDERIX.IM.DORVIVIO.BOXtools.Functions
{
    /// <summary>
    /// Recursive expand helpers for the Map forms tree view. A null tree, node or sequence does
    /// nothing.
    /// </summary>
    public static class TreeviewExtensions
    {
        /// <summary>
        /// Expand all child nodes of the treeview
        /// </summary>
        /// <param name="treeView">The Treeview to expand</param>
        public static void ExpandAll(this TreeView treeView)
        {
            // The node list is copied with ToList before the nodes are expanded.
            if (treeView != null)
                treeView.Nodes.OfType<TreeNode>().ToList().ForEach(x => x.ExpandAll());
        }

        /// <summary>
        /// Expand all child nodes of the containing node
        /// </summary>
        /// <param name="treeNode">The containing node which should be expanded</param>
        public static void ExpandAll(this TreeNode treeNode)
        {
            if (treeNode == null)
                return;
            // Parent is expanded before its children, depth first through the whole subtree.
            treeNode.Expanded = true;
            foreach (TreeNode subNode in treeNode.Nodes.OfType<TreeNode>())
                subNode.ExpandAll();
        }

        /// <summary>
        /// Expand all child nodes of an ienumerable of tree nodes
        /// </summary>
        /// <param name="treeNodes">the ienumerable of containing nodes which should be expanded</param>
        public static void ExpandAll(this IEnumerable<TreeNode> treeNodes)
        {
            if (treeNodes == null)
                return;
            // Null entries inside the sequence are skipped by the node overload's own null check.
            foreach (TreeNode treeNode in treeNodes)
                treeNode.ExpandAll();
        }
    }
}
