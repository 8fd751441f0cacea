/*
 * Offers a check box with a single resource-labelled option and exposes that option through
 * WorldView.
 */
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Forms
{
    /// <summary>
    ///     Workflow-Control-Select-World-View
    ///     Klasse zu  für die WorldView.
    /// </summary>
    internal class WorkflowControlSelectWorldView : CheckBoxData
    {
        internal DataItem WorldView { get; }

        public WorkflowControlSelectWorldView(WorkflowSupport workflowSupport,
            string key,
            string title,
            string settingsThema,
            string settingsKey)
            : base(workflowSupport, key, title, settingsThema,
                settingsKey)
        {
            WorldView = new DataItem(Properties.Resources.wfSelectWorldView);
            // AvailableItems holds only the instance stored in WorldView, so the property and the
            // one check box option are the same object.
            AvailableItems = new[] { WorldView };
        }
    }
}
