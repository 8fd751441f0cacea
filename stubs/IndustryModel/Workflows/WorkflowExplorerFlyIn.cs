// Stand-in for the Industry Model's workflow explorer fly-in: the side panel in which a workflow
// shows its control. The host keeps the shown control and says what it shows.
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.Map.IM.Workflows
{
    public class WorkflowExplorerFlyIn
    {
        /// <summary>The control the fly-in shows, or null.</summary>
        public Control Control { get; private set; }

        public void ShowControl(Control control)
        {
            Control = control;
            Editor.Output.WriteLine($"Workflow fly-in shows {control.GetType().Name}");
        }

        /// <summary>Shows the workflow container.</summary>
        public void ShowWorkflowContainer(Forms.IWorkflowContainer workflowContainer) => ShowControl((Control)workflowContainer);

        /// <summary>The title the fly-in shows above its control.</summary>
        public string WorkflowTitle { get; private set; }

        public void SetWorkflowTitle(string title)
        {
            WorkflowTitle = title;
            Editor.Output.WriteLine($"Workflow fly-in title: {title}");
        }

        public void HideUserControls()
        {
            Control = null;
            Editor.Output.WriteLine("Workflow fly-in hidden");
        }
    }
}
