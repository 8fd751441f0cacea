// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.WorkflowSupport: what a workflow gets
// from the host, its document and the fly-in to show its control in (the document's one: a workflow's
// own WorkflowSupport shows its control where the host's does).
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Workflows
{
    public class WorkflowSupport
    {
        public WorkflowSupport(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        public WorkflowExplorerFlyIn WorkflowExplorerFlyIn => Document == null ? flyIn : WorkflowExplorerFlyIn.Of(Document);

        private readonly WorkflowExplorerFlyIn flyIn = new WorkflowExplorerFlyIn();

        public Application Application => Document?.Application;
    }
}
