// Stand-in for the Industry Model's WorkflowExplorerWebFlyIn: the web client's workflow panel; a workflow started from a menu prepares it for the call.
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.Map.IM.Workflows
{
    public class WorkflowExplorerWebFlyIn
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IM.Forms.Document, WorkflowExplorerWebFlyIn> OfDocument =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IM.Forms.Document, WorkflowExplorerWebFlyIn>();

        public static WorkflowExplorerWebFlyIn GetInstance(IM.Forms.Document document) => OfDocument.GetValue(document, d => new WorkflowExplorerWebFlyIn());

        /// <summary>Readies the panel for a workflow started outside it (a menu item).</summary>
        public void PrepareForExternalWorkflowCall(IM.Forms.Document document) => Editor.Output.WriteLine("Workflow started from outside the workflow explorer");
    }
}
