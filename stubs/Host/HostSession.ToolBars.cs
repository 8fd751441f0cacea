// The tool bars of the open document: the document plug-ins add their buttons when the tool bars are
// set up, the user clicks one; the control a button shows in the workflow fly-in is filled in and
// clicked as the user does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private readonly Dictionary<Document, ToolBars> toolBars = new Dictionary<Document, ToolBars>();

        /// <summary>
        /// TOOLBAR TYPE ["button text" answers...]: prints the buttons of the document's tool bar of
        /// that type and clicks the one of that text; then prints the control the workflow fly-in
        /// shows. The tool bars are set up (each document plug-in's OnInitToolBars) the first time.
        /// </summary>
        [HostAction("TOOLBAR")]
        public void ClickToolBarButton(IList<string> words)
        {
            if (!toolBars.TryGetValue(Document, out var bars))
            {
                toolBars[Document] = bars = new ToolBars();
                DocumentPlugIns.Where(p => p.Document == Document).ToList().ForEach(plugIn => Try(plugIn.GetType(), () => plugIn.OnInitToolBars(Document, new ToolBarsEventArgs(bars))));
            }
            var toolBar = bars.Item((DocumentToolbarType)Enum.Parse(typeof(DocumentToolbarType), words[0], true));
            output.WriteLine($"Tool bar {words[0]}: {string.Join(", ", toolBar.Buttons.Select(b => $"{b.Text} ({b.ImageKey})"))}");
            if (words.Count > 1)
            {
                var button = toolBar.Buttons.FirstOrDefault(b => b.Text == words[1]) ?? throw new ArgumentException($"The tool bar {words[0]} has no button {words[1]}.");
                output.WriteLine($"Clicked {words[1]}");
                RunWithAnswers(words.Skip(2), button.PerformClick);
                PrintWorkflowControl();
            }
        }

        /// <summary>
        /// WFCONTROL [TICK "NODE/NODE/..."] NAME[=VALUE] [answers...]...: fills in the control the
        /// workflow fly-in shows: TICK ticks (or unticks) the tree node at that path of node texts,
        /// "name=value" sets a field (a check box or radio button True/False, a list box or combo box item of that
        /// text: ticked or chosen), "name" clicks a button; the words after it that name no control
        /// answer the windows the click opens. Then prints the control and its ticked tree nodes.
        /// </summary>
        [HostAction("WFCONTROL")]
        public void FillWorkflowControl(IList<string> words)
        {
            var control = WorkflowControl;
            control.CreateControl();
            output.WriteLine($"Workflow {WorkflowSupport.WorkflowExplorerFlyIn.WorkflowTitle}");
            // "OUTER/NAME": the control of that name inside the control named OUTER (two data's controls may name their boxes alike).
            Control Named(string word) => word.Split('=')[0].Split('/').Aggregate(control, (outer, name) => outer == null ? null : Descendants<Control>(outer).FirstOrDefault(c => c.Name == name));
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
                var target = Named(words[i]) ?? throw new ArgumentException($"The workflow control has no control {words[i]}.");
                var answers = words.Skip(i + 1).TakeWhile(w => Named(w) == null).ToList();
                var value = words[i].Contains("=") ? words[i].Substring(words[i].IndexOf('=') + 1) : null;
                RunWithAnswers(answers, () =>
                {
                    switch (target)
                    {
                        case CheckBox checkBox when value != null:
                            checkBox.Checked = bool.Parse(value);
                            break;
                        case RadioButton radio when value != null:
                            radio.Checked = bool.Parse(value);
                            break;
                        case CheckedListBox list when value != null:
                            var index = list.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(value);
                            list.SelectedIndex = index;
                            list.SetItemChecked(index, !list.GetItemChecked(index));
                            break;
                        case ComboBox combo when value != null:
                            combo.SelectedIndex = combo.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(value);
                            break;
                        case System.Windows.Forms.Button button when value == null:
                            output.WriteLine($"Clicked {button.Name}");
                            button.PerformClick();
                            break;
                        default:
                            target.Text = value;
                            break;
                    }
                });
                i += answers.Count;
                if (WorkflowSupport.WorkflowExplorerFlyIn.Control == null)
                {
                    return;
                }
            }
            foreach (var tree in Descendants<TreeView>(control))
            {
                PrintCheckedNodes(tree.Nodes, "  ");
            }
            PrintWorkflowControl();
        }

        private void PrintWorkflowControl()
        {
            var control = WorkflowSupport.WorkflowExplorerFlyIn.Control;
            if (control == null)
            {
                return;
            }
            output.WriteLine($"Workflow control {control.Name}");
            foreach (var c in Descendants<Control>(control).Where(c => !string.IsNullOrEmpty(c.Name)))
            {
                var text = c is CheckedListBox list ? string.Join(", ", list.Items.Cast<object>().Select((o, i) => (list.GetItemChecked(i) ? "[x] " : "[ ] ") + o))
                    : c is ComboBox combo ? string.Join(", ", combo.Items.Cast<object>().Select(o => (Equals(o, combo.SelectedItem) ? "*" : string.Empty) + o))
                    : c is CheckBox checkBox ? checkBox.Checked.ToString() : c.Text;
                output.WriteLine($"  {c.Name} = {text}{(c.Enabled ? string.Empty : " (disabled)")}");
            }
        }
    }
}
