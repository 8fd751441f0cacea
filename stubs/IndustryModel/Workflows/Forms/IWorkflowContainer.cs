// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.IWorkflowContainer: a workflow
// page that holds user controls.
using System.Windows.Forms;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public interface IWorkflowContainer
    {
        void AddUserControl(Control userControl);
    }
}
