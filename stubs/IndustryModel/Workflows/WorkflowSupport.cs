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
        }

        public Document Document { get; }

        public Application Application => Document.Application;

        /// <summary>The document window's workflow fly-in (one per document, whichever support asks).</summary>
        public WorkflowExplorerFlyIn WorkflowExplorerFlyIn => FlyIns.GetValue(Document, d => new WorkflowExplorerFlyIn());

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Document, WorkflowExplorerFlyIn> FlyIns =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Document, WorkflowExplorerFlyIn>();
    }
}
