// Stand-in for the Industry Model's GeneralWorkflowContainerData: what a workflow container is made from (its buttons and their texts).
namespace Autodesk.Map.IM.Workflows.Forms
{
    public class GeneralWorkflowContainerData
    {
        public GeneralWorkflowContainerData(WorkflowSupport workflowSupport, ContainerButtons buttons)
        {
            WorkflowSupport = workflowSupport;
            Buttons = buttons;
        }

        public WorkflowSupport WorkflowSupport { get; }

        public ContainerButtons Buttons { get; }

        public string OkButtonText { get; set; } = "OK";

        public string CancelButtonText { get; set; } = "Cancel";

        public string Title { get; set; }
    }
}
