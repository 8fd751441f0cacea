// The document's context menus: the document plug-ins add their items when they load, and the user
// clicks an item, down a path of submenus. And the control a workflow shows in the workflow fly-in,
// whose tree nodes the user ticks and whose buttons the user clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Button = System.Windows.Forms.Button;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DOCMENU MENUTYPE "item/subitem/..." answers...: clicks the item at that path of the
        /// document's context menu; the answers go to its prompts, message boxes and file dialogs.
        /// </summary>
        [HostAction("DOCMENU")]
        public void ClickDocumentMenuItem(IList<string> words)
        {
            var menuType = (DocumentContextMenuType)Enum.Parse(typeof(DocumentContextMenuType), words[0], true);
            var item = FindMenuItem(Document.ContextMenus[menuType].MenuItems, words[1]);
            output.WriteLine($"Clicked {words[1]}");
            RunWithAnswers(words.Skip(2), item.PerformClick);
        }

        /// <summary>The item at the path (captions separated by "/") of the menu's items.</summary>
        private static MenuItem FindMenuItem(MenuItems items, string path)
        {
            MenuItem item = null;
            foreach (var caption in path.Split('/'))
            {
                item = items.OfType<MenuItem>().FirstOrDefault(i => i.Text == caption || i.Text == "&" + caption)
                       ?? throw new ArgumentException($"The menu has no item {caption}; it has {string.Join(", ", items.OfType<MenuItem>().Select(i => i.Text))}.");
                items = item.MenuItems;
            }
            return item;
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
