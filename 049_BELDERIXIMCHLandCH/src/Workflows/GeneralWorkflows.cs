/*
 * Registers two job-related workflows under a shared parent node in the workflow explorer: one
 * creates a maintenance job and one sets job dates. Both show a warning and do nothing when the
 * document's connection is not job-enabled. CreateMaintenanceJob also has to pass the base
 * start-condition check before it runs a CreateMaintenanceJob workflow. SetJobDates skips that
 * check and shows a form in the explorer fly-in instead.
 */
using System.Windows.Forms;

using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows.Forms;

using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows;
using BELDERIX.IM.CH.LandCH.API;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    #region General methods

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    class GeneralWorkflows : LandCHWorkflowPlugIn
    {
        #region Variables

        #region Tools

        /// <summary>
        /// Internal so code outside this class can use the same node name. Both workflows below
        /// name it as their ParentWorkflowName.
        /// </summary>
        internal const string WorkflowNameParentNode = "LM CH GENERAL ParentNode";
        private const string WorkflowNameCreateMaintenanceJob = "LM CH GENERAL CreateMaintenanceJob",
                             WorkflowNameSetJobDates = "LM CH GENERAL SetJobDates";

        #endregion

        #endregion

        //----------

        public GeneralWorkflows() : base() { }

        //----------

        #region Tools

        [WorkflowMethodDescription(WorkflowNameCreateMaintenanceJob, "WorkflowCaptionCreateMaintenanceJob", "WorkflowNORLAVANGeneral_16.png", 1, IsSystem = true, ParentWorkflowName = WorkflowNameParentNode, Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Dialog)]
        public void CreateMaintenanceJob()
        {
            // The method passes itself as the delegate to the base start-condition check. Its body
            // runs only if that check returns true.
            if (CheckWorkflowStartConditions(false, false, new GenericDelegate(CreateMaintenanceJob)))
            {
                if (!Document.Connection.IsJobEnabled)
                {
                    HelperInstance.ShowMessageBoxToUser(Resources.WorkflowNotExecutableWhenTheDocumentIsNotJobEnabled, MessageBoxIcon.Warning);
                }
                else
                {
                    // Runs the maintenance-job workflow only after both the start conditions and
                    // the job-enabled check have passed.
                    new CreateMaintenanceJob(WorkflowSupport).Run();
                }
            }
        }

        [WorkflowMethodDescription(WorkflowNameSetJobDates, "WorkflowCaptionSetJobDates", "WorkflowNORLAVANGeneral_16.png", 1, IsSystem = true, ParentWorkflowName = WorkflowNameParentNode, Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Dialog)]
        public void SetJobDates()
        {
            // This workflow has no start-condition check, so the job-enabled test is its only
            // guard before the form is shown.
            if (!Document.Connection.IsJobEnabled)
            {
                HelperInstance.ShowMessageBoxToUser(Resources.WorkflowNotExecutableWhenTheDocumentIsNotJobEnabled, MessageBoxIcon.Warning);
                return;
            }
            
            //Start form
            JobDatesWorkflowForm frm = new JobDatesWorkflowForm(WorkflowSupport);
            // The form is hosted directly in the workflow explorer fly-in rather than started
            // through Run.
            WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(frm);
        }
        #endregion
    }

    #endregion
}
