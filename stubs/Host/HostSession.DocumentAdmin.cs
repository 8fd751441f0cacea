// The host's document administration: the administrator opens an administration page of a loaded
// part (when its licence is available), ticks nodes of its trees and clicks its buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DOCADMIN PAGE [RESET] [TICK "NODE/NODE/..."]... [BUTTON answers...]...: opens the document
        /// administration page of that class, ticks (or unticks) the tree nodes at those paths of
        /// node texts, clicks the named buttons, closes the page and prints its trees and messages.
        /// </summary>
        [HostAction("DOCADMIN")]
        public void ShowDocumentAdminPage(IList<string> words)
        {
            var type = LoadedType<DocumentAdminPage>(words[0]);
            using (var page = (DocumentAdminPage)Activator.CreateInstance(type))
            {
                page.Document = Document;
                if (!page.LicenseAvailable())
                {
                    output.WriteLine($"Administration page {type.FullName}: licence not available");
                    return;
                }
                UseDocumentAdminPage(page, words.Skip(1).ToList());
            }
        }

        /// <summary>
        /// Opens the page for the first time (printing its menu entry, else its title), ticks its
        /// nodes, clicks its buttons, closes it (Unload) and prints its trees.
        /// </summary>
        public void UseDocumentAdminPage(DocumentAdminPage page, IList<string> words)
        {
            page.CreateControl();
            page.RaiseActivatedFirstTime();
            output.WriteLine($"Administration page {(string.IsNullOrEmpty(page.MenuItemText) ? page.Text : page.MenuItemText)}");
            for (var i = 0; i < words.Count; i++)
            {
                if (ResetAdminPage(page, words, i) || UseAdminPageTool(page, words, ref i) || SelectListRow(page, words, ref i) || UseAdminPageControl(page, words, ref i))
                {
                    continue;
                }
                if (string.Equals(words[i], "TICK", StringComparison.OrdinalIgnoreCase) && i + 1 < words.Count)
                {
                    var path = words[++i];
                    var node = Descendants<TreeView>(page).Select(t => path.Split('/').Aggregate((TreeNode)null, (parent, text) =>
                        (parent == null ? t.Nodes : parent.Nodes).Cast<TreeNode>().FirstOrDefault(n => n.Text == text))).FirstOrDefault(n => n != null)
                        ?? throw new ArgumentException($"The page has no tree node {path}.");
                    node.Checked = !node.Checked;
                    output.WriteLine($"{(node.Checked ? "Ticked" : "Unticked")} {path}");
                    continue;
                }
                var button = Descendants<System.Windows.Forms.Button>(page).FirstOrDefault(b => b.Name == words[i]);
                if (button != null)
                {
                    output.WriteLine($"Clicked {button.Name}");
                    var answers = words.Skip(i + 1).TakeWhile(w => Descendants<System.Windows.Forms.Button>(page).All(b => b.Name != w) && !string.Equals(w, "TICK", StringComparison.OrdinalIgnoreCase));
                    RunWithAnswers(answers, button.PerformClick);
                }
            }
            page.RaiseUnload();
            foreach (var tree in Descendants<TreeView>(page))
            {
                PrintCheckedNodes(tree.Nodes, "  ");
            }
            PrintPageMessages(page);
        }

        private void PrintCheckedNodes(System.Windows.Forms.TreeNodeCollection nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                output.WriteLine($"{indent}[{(node.Checked ? "x" : " ")}] {node.Text}");
                PrintCheckedNodes(node.Nodes, indent + "  ");
            }
        }
    }
}
