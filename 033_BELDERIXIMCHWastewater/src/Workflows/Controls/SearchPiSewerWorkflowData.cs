/*
 * Holds the state of the sewer assignment step: the chosen mode, a designation text and a selected
 * feature. SaveSettings and RetrieveSettings are empty, so nothing is persisted.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Controls
{
    public class SearchPiSewerWorkflowData : WorkflowData
    {
        /// <summary>
        /// None is the zero value, so it is AssignSewerMode's default.
        /// </summary>
        public enum AssignSewerModeEnum
        {
            None,
            Existing,
            New
        }

        public string NewSewerDesignationText { get; set; }

        public AssignSewerModeEnum AssignSewerMode { get; set; }

        public Feature SelectedFeature { get; set; }

        public SearchPiSewerWorkflowData(WorkflowSupport workflowSupport, string key, string settingsThema, string settingsKey) : base(workflowSupport, key, settingsThema, settingsKey)
        {
        }

        public override void SaveSettings()
        {
            
        }

        public override void RetrieveSettings()
        {
            
        }
    }
}
