// The host's document context menus (the document explorer's objects, a feature, ...): the document
// plug-ins add their items, and the user clicks one; and the control a workflow shows in the
// workflow fly-in, whose tree nodes the user ticks and whose buttons the user clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using Button = System.Windows.Forms.Button;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DOCMENU TYPE ["ITEM/SUBITEM" answers...]: prints the items of the document's context menu of
        /// that type (DocumentContextMenuType) and clicks the item at that path of item texts.
        /// </summary>
        [HostAction("DOCMENU")]
        public void ClickDocumentMenuItem(IList<string> words)
        {
            var menuType = (DocumentContextMenuType)Enum.Parse(typeof(DocumentContextMenuType), words[0], true);
            var menu = Document.ContextMenus.Item(menuType);
            output.WriteLine($"Context menu {menuType}:");
            PrintMenuItems(menu.MenuItems, "  ");
            if (words.Count > 1)
            {
                var item = words[1].Split('/').Aggregate((MenuItem)null, (parent, text) =>
                    (parent == null ? menu.MenuItems : parent.MenuItems).OfType<MenuItem>().FirstOrDefault(i => i.Text == text)
                    ?? throw new ArgumentException($"The context menu {menuType} has no item {words[1]}."));
                output.WriteLine($"Clicked {words[1]}");
                RunWithAnswers(words.Skip(2), item.PerformClick);
            }
        }

        private void PrintMenuItems(IEnumerable items, string indent)
        {
            foreach (var item in items.OfType<MenuItem>())
            {
                output.WriteLine(indent + item.Text);
                PrintMenuItems(item.MenuItems, indent + "  ");
            }
        }

        /// <summary>
        /// WFCONTROL [TICK "NODE/NODE/..."]... [BUTTON answers...]...: shows the control of the
        /// workflow fly-in, ticks (or unticks) the tree nodes at those paths of node texts, clicks the
        /// named buttons and prints its trees.
        /// </summary>
        [HostAction("WFCONTROL")]
        public void UseWorkflowControl(IList<string> words)
        {
            var control = WorkflowControl;
            control.CreateControl();
            output.WriteLine($"Workflow {WorkflowSupport.WorkflowExplorerFlyIn.WorkflowTitle}");
            for (var i = 0; i < words.Count; i++)
            {
                if (string.Equals(words[i], "TICK", StringComparison.OrdinalIgnoreCase) && i + 1 < words.Count)
                {
                    var path = words[++i];
                    var node = Descendants<TreeView>(control).Select(t => path.Split('/').Aggregate((TreeNode)null, (parent, text) =>
                        (parent == null ? t.Nodes : parent.Nodes).Cast<TreeNode>().FirstOrDefault(n => n.Text == text))).FirstOrDefault(n => n != null)
                        ?? throw new ArgumentException($"The workflow has no tree node {path}.");
                    node.Checked = !node.Checked;
                    output.WriteLine($"{(node.Checked ? "Ticked" : "Unticked")} {path}");
                    continue;
                }
                var button = Descendants<Button>(control).FirstOrDefault(b => b.Name == words[i]);
                if (button != null)
                {
                    output.WriteLine($"Clicked {button.Name}");
                    var answers = words.Skip(i + 1).TakeWhile(w => Descendants<Button>(control).All(b => b.Name != w) && !string.Equals(w, "TICK", StringComparison.OrdinalIgnoreCase));
                    RunWithAnswers(answers, button.PerformClick);
                    if (WorkflowSupport.WorkflowExplorerFlyIn.Control == null)
                    {
                        return;
                    }
                }
            }
            foreach (var tree in Descendants<TreeView>(control))
            {
                PrintCheckedNodes(tree.Nodes, "  ");
            }
        }
    }
}
