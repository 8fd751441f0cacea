using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.Workflows.Forms;

namespace BELDERIX.IM.API.Workflows
{
    /// <summary>
    /// This class creates the UserControls that are present in the Workflows.
    /// </summary>
    public sealed class WorkflowGeneralisationHelper
    {
        /// <summary>
        /// This function populates an instance of <see cref="IWorkflowContainer"/> user controls. 
        /// For Autodesks own user control <see cref="WorkflowUserControlFactory" /> must be used to create the instances for the user controls base on WorkflowData.
        /// </summary>
        /// <param name="workflowContainer">This is the Workflowcontainer that should be populated.</param>
        /// <param name="workflowSupport">This is the WorkflowSupport which should be used.</param>
        /// <param name="settingsThema">The thema where you'll find this buttons in the settings.</param>
        /// <returns>Returns the Workflowcontainer with user controls in it.</returns>
        public IWorkflowContainer AddControlsToWorkflowContainer(IWorkflowContainer workflowContainer, WorkflowSupport workflowSupport, string settingsThema)
        {
            // The settings key "generalization" ties this selection control to its stored
            // settings.
            FeatureSelectionData featureSelectionDataInput = new(workflowSupport, "generalization");
            WorkflowControlSelectGen selectGeneralisationWorkflow = new(workflowSupport, "selectGen", Properties.Resources.WorkflowsSelectGeneralization, settingsThema, "wfSPselectGen");
            WorkflowControlSelectWorldView selectWorldViewWorkflow = new(workflowSupport, "selectWorldView", Properties.Resources.WorkflowsSelectGeom, settingsThema, "wfSelectWorldView");
            // Controls are added in this order, so the generalization combo box comes first, then
            // the world view checkbox, then the feature selection.
            workflowContainer.AddUserControl(WorkflowUserControlFactory.Create(selectGeneralisationWorkflow));
            workflowContainer.AddUserControl(WorkflowUserControlFactory.Create(selectWorldViewWorkflow));
            workflowContainer.AddUserControl(WorkflowUserControlFactory.Create(featureSelectionDataInput));

            // The same container instance is returned, so callers can chain further additions.
            return workflowContainer;
        }
    }
}
