using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Gas.Workflows.Forms
{
    public class RemovePressureZoneData : WorkflowData
    {
        //
        // Summary:
        //     Constructs a workflow data object
        //
        // Parameters:
        //   workflowSupport:
        //     WorkflowSupport instance for this workflow data
        //
        //   key:
        //     The key for this workflow data. Must be a unique key within the application.
        //
        //   settingsThema:
        //     The thema name to save settings of the workflow data for them to be retrieved
        //     at a later date.
        //
        //   settingsKey:
        //     The key of the settings of the workflow data for them to be retrieved at a later
        //     date.
        public RemovePressureZoneData(WorkflowSupport workflowSupport, string key, string settingsThema, string settingsKey) 
            : base(workflowSupport, key, settingsThema, settingsKey)
        {
        }

        /// <summary>
        /// Set by the zone page when a tree node is selected; stays null until the user picks a
        /// zone.
        /// </summary>
        public Feature SelectedFeature { get; set; }
        /// <summary>
        /// Mirrors the page's checkbox and is only updated when the box is toggled.
        /// </summary>
        public bool deleteLinkedItems {  get; set; }

        /// <summary>
        /// Nothing is stored between runs, so each run starts with no zone picked and linked items
        /// left alone.
        /// </summary>
        public override void RetrieveSettings()
        {
            
        }

        //
        // Summary:
        //     Used by Workflow Wizard and Quick Workflow to save settings when a workflow is
        //     finished.
        public override void SaveSettings()
        {
            
        }
    }
}
