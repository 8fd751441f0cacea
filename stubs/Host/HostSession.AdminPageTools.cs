// The host's document administration, the rest of a page: the administrator selects a node of a
// page's tree, chooses an item of a tool strip combo box and clicks tool strip buttons; windows a
// click shows (not modally) take the answers that follow, as the user fills them in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// Words of DOCADMIN beside TICK and buttons: SELECT "NODE/NODE/..." selects a tree node,
        /// COMBO=text chooses the item of a tool strip combo box, TOOLBUTTON answers... clicks a tool
        /// strip button. False when the word is none of these.
        /// </summary>
        private bool UseAdminPageTool(Control page, IList<string> words, ref int i)
        {
            var tools = Descendants<ToolStrip>(page).SelectMany(s => s.Items.Cast<ToolStripItem>()).ToList();
            if (string.Equals(words[i], "SELECT", StringComparison.OrdinalIgnoreCase) && i + 1 < words.Count)
            {
                var path = words[++i];
                foreach (var tree in Descendants<TreeView>(page))
                {
                    var node = path.Split('/').Aggregate((TreeNode)null, (parent, text) => (parent == null ? tree.Nodes : parent?.Nodes)?.Cast<TreeNode>().FirstOrDefault(n => n.Text == text));
                    if (node != null)
                    {
                        tree.SelectedNode = node;
                        output.WriteLine($"Selected {path}");
                        return true;
                    }
                }
                throw new ArgumentException($"The page has no tree node {path}.");
            }
            var word = words[i];
            var choice = word.Split(new[] { '=' }, 2);
            if (choice.Length == 2 && tools.OfType<ToolStripComboBox>().FirstOrDefault(c => c.Name == choice[0]) is ToolStripComboBox combo)
            {
                combo.SelectedItem = combo.Items.Cast<object>().FirstOrDefault(o => o.ToString() == choice[1]) ?? throw new ArgumentException($"{combo.Name} has no item {choice[1]}.");
                output.WriteLine($"{combo.Name} = {choice[1]}");
                return true;
            }
            if (!(tools.OfType<ToolStripButton>().FirstOrDefault(b => b.Name == word) is ToolStripButton button))
            {
                return false;
            }
            output.WriteLine($"Clicked {button.Name}");
            var keywords = new[] { "TICK", "SELECT" };
            var start = i + 1;
            var answers = words.Skip(start).TakeWhile(w => tools.All(t => t.Name != w.Split('=')[0]) && Descendants<Button>(page).All(b => b.Name != w) && !keywords.Contains(w, StringComparer.OrdinalIgnoreCase)).ToList();
            i += answers.Count;
            var openBefore = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            RunWithAnswers(answers, () =>
            {
                button.PerformClick();
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(openBefore).Where(f => !f.Modal).ToList())
                {
                    DialogAnswerer.FillShownWindow(form, output);
                }
            });
            return true;
        }
    }
}
