/*
 * Holds the data object for the signal-detail workflow control; it passes its support object, key
 * and settings arguments to WorkflowData, and both settings overrides have empty bodies.
 */
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Streetmanagement.Workflows.Controls
{
    public class WorkflowCreateSignalDetailData : WorkflowData
    {
        public string test { get; set; }

        public WorkflowCreateSignalDetailData(WorkflowSupport workflowSupport, string? key, string? settingsThema, string? settingsKey) : base(workflowSupport, key, settingsThema, settingsKey)
        { }

        public override void SaveSettings()
        { }

        public override void RetrieveSettings()
        { }
    }
}
