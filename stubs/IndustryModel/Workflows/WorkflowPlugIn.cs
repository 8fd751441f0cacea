// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.WorkflowPlugIn: a plug-in whose public
// methods are workflows; the host gives it the WorkflowSupport of the document and runs the
// workflow the user starts.
namespace Autodesk.Map.IM.Workflows
{
    public abstract class WorkflowPlugIn
    {
        public WorkflowSupport WorkflowSupport { get; set; }

        /// <summary>The names the host's workflow pages keep their data under.</summary>
        public WorkflowHelper WorkflowHelper { get; } = new WorkflowHelper();

        public global::Autodesk.Map.IM.Forms.Document Document => WorkflowSupport?.Document;

        public global::Autodesk.Map.IM.Forms.Application Application => Document?.Application;
    }
}
