/*
 * Hosts a workflow's object tree in the workflow explorer. The constructor lays out the designer
 * controls, gives the tree panel and root node to a new WorkflowController, refreshes it once and
 * subscribes to the connection's JobSelected event. Selecting another job and pressing the close
 * button both end in Close, which unsubscribes and hides the fly-in's user controls.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.ObjectWorkflows.Controllers;
using BELDERIX.IM.API.ObjectWorkflows.Nodes;

namespace BELDERIX.IM.API.ObjectWorkflows.Views
{
    /// <summary>
    /// The panel a workflow shows in the workflow explorer: the object tree of its structure with the
    /// controller's toolbar, and a close button.
    /// </summary>
    public partial class WorkflowForm : UserControl
    {
        WorkflowSupport workflowsupport;
        private WorkflowController wfController;
        private WfStructureNode wfStructureRootNode = null;

        public string Title { get; set; }

        public WorkflowForm(WorkflowSupport wfsupport, WfStructureNode rootnode)
        {
            InitializeComponent();

            workflowsupport = wfsupport;
            wfStructureRootNode = rootnode;

            // This must follow InitializeComponent, because TreePanel exists only after that call.
            wfController = new WorkflowController(workflowsupport.Document, this.TreePanel, wfStructureRootNode);
            wfController.RefreshWorkflow();
            // While subscribed, the connection holds a reference to this form, so Close removes
            // the handler again.
            workflowsupport.Document.Connection.JobSelected += new JobEventHandler(Connection_JobSelected);
        }

        private delegate void JobChangedCallback(object sender, JobEventArgs e);
        private void Connection_JobSelected(object sender, JobEventArgs e)
        {
            // The event can arrive on a thread other than the UI thread; Invoke re-runs this
            // handler on the UI thread, and the return keeps the rest of the handler from running
            // on the calling thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new JobChangedCallback(Connection_JobSelected), new object[] { sender, e });
                return;
            }

            Close();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        public WfStructureNode RootNode
        {
            get
            {
                return wfStructureRootNode;
            }
        }

        public WorkflowController WorkflowController
        {
            get
            {
                return wfController;
            }
        }

        private void Close()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            workflowsupport.Document.Connection.JobSelected -= new JobEventHandler(Connection_JobSelected);
            workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
        }
    }
}
