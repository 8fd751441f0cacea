// Stand-in for the Industry Model's WorkflowUserControlDesktop: the base of a workflow data object's desktop control.
using System.Windows.Forms;

namespace Autodesk.Map.IM.Workflows.Forms
{

    public class WorkflowUserControlDesktop : UserControl, IWorkflowUserControl
    {
        protected WorkflowUserControlDesktop()
        {
        }

        protected WorkflowUserControlDesktop(WorkflowData data)
        {
            Data = data;
        }

        public WorkflowData Data { get; }

        protected virtual void RefreshForTheme()
        {
        }
    }
}
