// The host's workflow actions: starting a workflow of a workflow plug-in of a loaded part (the
// user picks it in the workflow explorer), and working with the control it shows in the workflow
// fly-in as the user does: clicking its tool strip buttons and the context menu items of its tree
// nodes. The words after an action's own ones answer its prompts and message boxes, in order.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Workflows;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private readonly Dictionary<Document, WorkflowSupport> workflowSupports = new Dictionary<Document, WorkflowSupport>();

        /// <summary>What the workflows of the active document get from the host.</summary>
        public WorkflowSupport WorkflowSupport
        {
            get
            {
                if (!workflowSupports.TryGetValue(Document, out var support))
                {
                    support = new WorkflowSupport(Document);
                    workflowSupports[Document] = support;
                }
                return support;
            }
        }

        /// <summary>WORKFLOW NAME answers...: starts the workflow (a public method of a workflow plug-in) of that name.</summary>
        [HostAction("WORKFLOW")]
        public Control StartWorkflow(IList<string> words)
        {
            var method = assemblies.SelectMany(Types).Where(t => typeof(WorkflowPlugIn).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => t.GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null))
                .FirstOrDefault(m => m != null) ?? throw new ArgumentException($"No workflow {words[0]}.");
            var plugIn = (WorkflowPlugIn)Activator.CreateInstance(method.DeclaringType);
            plugIn.WorkflowSupport = WorkflowSupport;
            output.WriteLine($"Workflow {method.DeclaringType.FullName}.{method.Name}");
            RunInWorkflow(words.Skip(1), () => method.Invoke(plugIn, null));
            return WorkflowSupport.WorkflowExplorerFlyIn.Control;
        }

        /// <summary>WFBUTTON NAME answers...: clicks the tool strip button of that name of the workflow control (a disabled one is not clicked).</summary>
        [HostAction("WFBUTTON")]
        public void ClickWorkflowButton(IList<string> words)
        {
            var button = Descendants<ToolStrip>(WorkflowControl).SelectMany(s => s.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == words[0])
                ?? throw new ArgumentException($"The workflow has no button {words[0]}.");
            if (!button.Enabled)
            {
                output.WriteLine($"{words[0]} is disabled");
                return;
            }
            RunInWorkflow(words.Skip(1), button.PerformClick);
        }

        /// <summary>
        /// WFMENU "NODE/NODE/..." ITEM answers...: opens the context menu of the tree node at that
        /// path of node texts and clicks its item of that name ("ITEM/SUBITEM" for a submenu).
        /// </summary>
        [HostAction("WFMENU")]
        public void ClickWorkflowMenu(IList<string> words)
        {
            var tree = Descendants<TreeView>(WorkflowControl).First();
            var node = words[0].Split('/').Aggregate((TreeNode)null, (parent, text) =>
                (parent == null ? tree.Nodes : parent.Nodes).Cast<TreeNode>().FirstOrDefault(n => n.Text == text) ?? throw new ArgumentException($"No tree node {words[0]}."));
            tree.SelectedNode = node;
            var menu = node.ContextMenuStrip;
            // The menu sets its items up as it opens.
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new CancelEventArgs() });
            var item = words[1].Split('/').Aggregate((ToolStripItem)null, (parent, name) =>
                (parent == null ? menu.Items : ((ToolStripMenuItem)parent).DropDownItems)[name] ?? throw new ArgumentException($"The menu of {words[0]} has no item {words[1]}."));
            if (!item.Available || !item.Enabled)
            {
                output.WriteLine($"Menu item {words[1]} of {words[0]} is {(item.Available ? "disabled" : "not offered")}.");
                return;
            }
            RunInWorkflow(words.Skip(2), item.PerformClick);
        }

        /// <summary>RESULTACTION KEY answers...: runs the action of that key of an open feature explorer window (e.g. a results window).</summary>
        [HostAction("RESULTACTION")]
        public void RunResultAction(IList<string> words)
        {
            var controller = System.Windows.Forms.Application.OpenForms.Cast<Form>().SelectMany(Descendants<FeatureExplorerUserControl>).Select(c => c.Controller).LastOrDefault(c => c != null)
                ?? throw new InvalidOperationException("No feature explorer window is open.");
            var action = controller.CreateActions().FirstOrDefault(a => a.Key == words[0]) ?? throw new ArgumentException($"The feature explorer has no action {words[0]}.");
            output.WriteLine($"Action {action.Caption}");
            RunInWorkflow(words.Skip(1), () => action.Execute(controller));
        }

        private Control WorkflowControl => WorkflowSupport.WorkflowExplorerFlyIn.Control ?? throw new InvalidOperationException("No workflow is shown.");

        /// <summary>Runs a step with its answers, then prints the workflow tree and the windows the step opened.</summary>
        private void RunInWorkflow(IEnumerable<string> answers, Action step)
        {
            Editor.Answers.Clear();
            answers.ToList().ForEach(Editor.Answers.Enqueue);
            var openBefore = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            using (new DialogAnswerer(output))
            {
                step();
            }
            var control = WorkflowSupport.WorkflowExplorerFlyIn.Control;
            foreach (var tree in control == null ? Enumerable.Empty<TreeView>() : Descendants<TreeView>(control))
            {
                PrintNodes(tree.Nodes, "  ");
            }
            foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(openBefore))
            {
                output.WriteLine($"Window \"{form.Text}\" opened");
                foreach (var explorer in Descendants<FeatureExplorerUserControl>(form).Where(e => e.Controller != null))
                {
                    PrintNodes(explorer.Controller.Nodes, "  ");
                }
            }
        }

        private void PrintNodes(TreeNodeCollection nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                output.WriteLine(indent + node.Text);
                PrintNodes(node.Nodes, indent + "  ");
            }
        }

        private void PrintNodes(IEnumerable<INodeInformation> nodes, string indent)
        {
            foreach (var node in nodes)
            {
                output.WriteLine(indent + node.Text);
                PrintNodes(node.GetSubnodes(), indent + "  ");
            }
        }

        private static IEnumerable<T> Descendants<T>(Control control) where T : Control =>
            control.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : Enumerable.Empty<T>()).Concat(Descendants<T>(c)));
    }
}
