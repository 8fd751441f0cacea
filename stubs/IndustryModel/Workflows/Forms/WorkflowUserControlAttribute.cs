// Stand-in for the Industry Model's WorkflowUserControlAttribute: names the control type that shows a workflow data class.
using System;

namespace Autodesk.Map.IM.Workflows.Forms
{

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class WorkflowUserControlAttribute : Attribute
    {
        public WorkflowUserControlAttribute(Type desktopControlType)
        {
            DesktopControlType = desktopControlType;
        }

        public WorkflowUserControlAttribute(Type desktopControlType, Type webControlType)
        {
            DesktopControlType = desktopControlType;
        }

        public Type DesktopControlType { get; }
    }
}
