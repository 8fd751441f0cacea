// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.WorkflowContainerFactory: makes
// the container of a workflow page.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public static class WorkflowContainerFactory
    {
        public static IWorkflowContainer Create(WorkflowSupport workflowSupport, ContainerButtons buttons, string title, bool autoFocus = true) =>
            new GeneralWorkflowContainerDesktop(title);
    }
}
