// Stand-in for the Industry Model's ExecutionTarget: where a workflow runs.
namespace Autodesk.Map.IM.Data.Workflow
{
    public enum ExecutionTarget
    {
        Explorer,
        Dialog,
    }
}
