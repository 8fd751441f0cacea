// The trees on a feature class form: the user opens the form with the dialog plug-ins (as FORM),
// right-clicks a node of one of its trees and clicks an item of the node's context menu.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// FORMTREE CLASS FID $TREE "node/child/..." "menu item" [answers...]: opens the form of the class on
        /// the feature (as FORM), clicks the item of the node's context menu in the form's tree and prints the tree.
        /// </summary>
        [HostAction("FORMTREE")]
        public void ClickFormTreeNode(IList<string> words)
        {
            OpenForm(words.Take(2).ToList());
            ClickTreeNodeMenu(Document.Dialogs.Item(FeatureClassNamed(words[0])), words.Skip(2).ToList());
        }

        /// <summary>Clicks the context menu item of the node of the form's tree, the answers going to the windows it opens.</summary>
        public void ClickTreeNodeMenu(Dialog dialog, IList<string> words)
        {
            var tree = dialog.Controls.ApiItem(words[0]) as TreeView ?? throw new ArgumentException($"The form has no tree {words[0]}.");
            var node = words[1].Split('/').Aggregate((TreeNode)null, (parent, text) =>
                (parent?.Nodes ?? tree.Nodes).OfType<TreeNode>().FirstOrDefault(n => n.Text == text) ?? throw new ArgumentException($"The tree has no node {words[1]}."));
            var item = node.ContextMenu?.MenuItems.OfType<MenuItem>().FirstOrDefault(m => m.Text == words[2])
                ?? throw new ArgumentException($"The node {words[1]} has no menu item {words[2]}.");
            output.WriteLine($"Clicked {words[1]}: {words[2]}");
            RunWithAnswers(words.Skip(3), item.PerformClick);
            PrintTreeNodes(tree.Nodes, "  ");
        }

        private void PrintTreeNodes(TreeNodeList nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                var menu = node.ContextMenu?.MenuItems.OfType<MenuItem>().Select(m => m.Text).ToList();
                output.WriteLine($"{indent}{node.Text}{(menu?.Count > 0 ? " [" + string.Join(", ", menu) + "]" : string.Empty)}");
                PrintTreeNodes(node.Nodes, indent + "  ");
            }
        }
    }
}
