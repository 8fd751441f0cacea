// Stand-in for the Industry Model's IWorkflowUserControl: the control of one workflow data object.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public interface IWorkflowUserControl
    {
        WorkflowData Data { get; }
    }
}
