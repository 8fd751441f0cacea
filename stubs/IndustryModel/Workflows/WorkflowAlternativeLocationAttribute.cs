// Stand-in for the Industry Model's WorkflowAlternativeLocationAttribute: says whether a workflow may run in an alternative location (not the default one).
namespace Autodesk.Map.IM.Workflows
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class WorkflowAlternativeLocationAttribute : System.Attribute
    {
        public WorkflowAlternativeLocationAttribute(bool isEnabledForAlternativeLocation)
        {
            IsEnabledForAlternativeLocation = isEnabledForAlternativeLocation;
        }

        public bool IsEnabledForAlternativeLocation { get; }
    }
}
