// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.WorkflowSupport: what a workflow gets
// from the host, its document and the fly-in to show its control in.
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Workflows
{
    public class WorkflowSupport
    {
        public WorkflowSupport(Document document)
        {
            Document = document;
            ExceptionHandler = DefaultWorkflowExceptionHandler;
        }

        public Document Document { get; }

        public Application Application => Document.Application;

        public delegate void WorkflowExceptionHandler(System.Exception exception, ref bool handled);

        /// <summary>What handles the exceptions of the workflows (the default handler unless a workflow sets its own).</summary>
        public WorkflowExceptionHandler ExceptionHandler { get; set; }

        /// <summary>The host's handling: the message is shown and the exception counts as handled.</summary>
        public void DefaultWorkflowExceptionHandler(System.Exception exception, ref bool handled)
        {
            ShowExceptionMessageBox(exception.Message);
            handled = true;
        }

        public void ShowExceptionMessageBox(string message) => Application.MessageBox(message, "Workflow", System.Windows.Forms.MessageBoxIcon.Error);

        public WorkflowExplorerFlyIn WorkflowExplorerFlyIn { get; } = new WorkflowExplorerFlyIn();
    }
}
