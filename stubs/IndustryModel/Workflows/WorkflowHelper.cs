// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.WorkflowHelper: the keys under which
// the host's own workflow controls keep their data.
namespace Autodesk.Map.IM.Workflows
{
    public class WorkflowHelper
    {
        /// <summary>The key of the reference feature control's data (RefFeatureData).</summary>
        public string RefFeatureKeyName => "refData";
    }
}
