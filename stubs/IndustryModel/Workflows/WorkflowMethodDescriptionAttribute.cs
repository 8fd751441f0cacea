// Stand-in for the Industry Model's WorkflowMethodDescriptionAttribute: marks a workflow plug-in method as a workflow, with its name, caption resource, icon and priority.

namespace Autodesk.Map.IM.Workflows
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class WorkflowMethodDescriptionAttribute : System.Attribute
    {
        public WorkflowMethodDescriptionAttribute(string name, string caption, string imageName, long priority)
        {
            Name = name;
            Caption = caption;
            ImageName = imageName;
            Priority = priority;
        }

        public string Name { get; }
        public string Caption { get; }
        public string ImageName { get; }
        public long Priority { get; }
        public bool IsSystem { get; set; }
        public string ParentWorkflowName { get; set; }
    public Autodesk.Map.IM.Data.Workflow.ExecutionTarget Target { get; set; }
    }
}
