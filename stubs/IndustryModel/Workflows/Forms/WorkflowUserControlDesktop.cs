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
            Tag = data;
        }

        /// <summary>The document the workflow runs on.</summary>
        protected global::Autodesk.Map.IM.Forms.Document Document => Data?.WorkflowSupport?.Document;

        /// <summary>Shows the data's changes from now on.</summary>
        protected void Register() => Data.DataChanged += OnDataChanged;

        protected void Unregister() => Data.DataChanged -= OnDataChanged;

        private void OnDataChanged(WorkflowData sender, System.EventArgs e) => Refresh();

        public WorkflowData Data { get; }

        protected virtual void RefreshForTheme()
        {
        }
    }
}
