// The context menus of the open document: the document plug-ins add their items when the menus
// are set up, and the user clicks an item. And the control a workflow shows in the workflow fly-in,
// whose tree nodes the user ticks and whose buttons the user clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Button = System.Windows.Forms.Button;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private bool documentMenusInitialized;

        /// <summary>
        /// DOCMENU TYPE|CLASS ["item/subitem" answers...]: prints the items of the document's context
        /// menu of that type (sub-items after a slash) and clicks the one of that path. The menus
        /// are set up (each attached document plug-in's OnInitMenus) the first time.
        /// </summary>
        [HostAction("DOCMENU")]
        public void ClickDocumentMenuItem(IList<string> words)
        {
            if (!documentMenusInitialized)
            {
                documentMenusInitialized = true;
                DocumentPlugIns.ForEach(plugIn => Try(plugIn.GetType(), () => plugIn.OnInitMenus(Document, new MenusEventArgs(Document.ContextMenus))));
            }
            // A type that is no menu type names a feature class: its node's own context menu.
            var menuType = Enum.TryParse(words[0], true, out DocumentContextMenuType type) ? (object)type : words[0];
            var menu = menuType is DocumentContextMenuType known ? Document.ContextMenus.Item(known) : Document.ContextMenus[words[0], FeatureClassNamed(words[0]).Type];
            var items = Paths(menu.MenuItems, string.Empty).ToList();
            output.WriteLine($"Menu {menuType}: {string.Join(", ", items.Select(i => i.Key))}");
            if (words.Count > 1)
            {
                var item = items.FirstOrDefault(i => i.Key == words[1] || i.Key.Replace("&", string.Empty) == words[1]).Value ?? throw new ArgumentException($"The menu {menuType} has no item {words[1]}.");
                output.WriteLine($"Clicked {words[1]}");
                RunWithAnswers(words.Skip(2), item.PerformClick);
            }
        }

        private static IEnumerable<KeyValuePair<string, MenuItem>> Paths(MenuItems items, string parent)
        {
            foreach (var item in items.OfType<MenuItem>())
            {
                var path = parent + item.Text;
                yield return new KeyValuePair<string, MenuItem>(path, item);
                foreach (var child in Paths(item.MenuItems, path + "/"))
                {
                    yield return child;
                }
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
