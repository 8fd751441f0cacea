// Stand-in for the Industry Model's Autodesk.Map.IM.Update.WorkflowMethodDescriptionAttribute:
// describes a workflow method for the data model update that writes it into the workflow tree (its
// name, the resource key of its caption, its picture and priority, its parent node).
using System;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WorkflowMethodDescriptionAttribute : System.Attribute
    {
        public WorkflowMethodDescriptionAttribute(string name, string captionResourceString, string picture, long priority)
        {
            Name = name;
            CaptionResourceString = captionResourceString;
            Picture = picture;
            Priority = priority;
        }

        public string Name { get; }

        public string CaptionResourceString { get; }

        public string Picture { get; }

        public long Priority { get; }

        public string ParentWorkflowName { get; set; }

        public bool IsSystem { get; set; }

        public Workflow.ExecutionTarget Target { get; set; }
    }
}
