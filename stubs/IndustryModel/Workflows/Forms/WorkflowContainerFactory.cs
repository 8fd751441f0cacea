// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.WorkflowContainerFactory: makes
// the container of a workflow page.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public static class WorkflowContainerFactory
    {
        public static IWorkflowContainer Create(WorkflowSupport workflowSupport, ContainerButtons buttons, string title, bool autoFocus = true) =>
            new GeneralWorkflowContainerDesktop(title);

        /// <summary>The container of the data, its OK and Cancel buttons showing the data's texts.</summary>
        public static IWorkflowContainer Create(GeneralWorkflowContainerData data)
        {
            var container = new GeneralWorkflowContainerDesktop(data.Title);
            container.SetButtonTexts(data.OkButtonText, data.CancelButtonText);
            return container;
        }
    }
}
