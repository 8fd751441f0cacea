using System;
using System.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using ExecutionTarget = Autodesk.Map.IM.Data.Workflow.ExecutionTarget;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Workflow steps of the data model update: the kit's workflow categories (5.4.4) and the order
    /// of the LM CH default workflows (21.0.1).
    /// </summary>
    internal static class CreateOrReplaceWorkflows
    {
        private const string NodeWorkflowPictureName = "Workflow";

        /// <summary>
        /// Creates or updates the six workflow categories of the kit, in this order (the category's
        /// number is its priority). The kit brings no workflow methods of its own to place under them.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            updateHelper.AddOrUpdateWorkflow("LMCH_OWNERSCHIP", Properties.Resources.WorkflowCategoryCaptionOW, NodeWorkflowPictureName, 1, null, true, ExecutionTarget.Client);
            updateHelper.AddOrUpdateWorkflow("LMCH_BUILDING", Properties.Resources.WorkflowCategoryCaptionBU, NodeWorkflowPictureName, 2, null, true, ExecutionTarget.Client);
            updateHelper.AddOrUpdateWorkflow("LMCH_LANDCOVER", Properties.Resources.WorkflowCategoryCaptionLC, NodeWorkflowPictureName, 3, null, true, ExecutionTarget.Client);
            updateHelper.AddOrUpdateWorkflow("LMCH_SINGELOBJECT", Properties.Resources.WorkflowCategoryCaptionSO, NodeWorkflowPictureName, 4, null, true, ExecutionTarget.Client);
            updateHelper.AddOrUpdateWorkflow("LMCH_ADMINISTRATIV", Properties.Resources.WorkflowCategoryCaptionAD, NodeWorkflowPictureName, 5, null, true, ExecutionTarget.Client);
            updateHelper.AddOrUpdateWorkflow("LMCH_PIPE", Properties.Resources.WorkflowCategoryCaptionPI, NodeWorkflowPictureName, 6, null, true, ExecutionTarget.Client);
        }

        /// <summary>
        /// Moves the LM CH default workflows (also those of other deliveries) behind the kit's
        /// categories: their priority grows by 10.
        /// </summary>
        internal static void UpdateLmchWorkflowPriority(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            var command = new Command("UPDATE TB_WORKFLOW SET PRIORITY = PRIORITY + 10 WHERE NAME IN (:general, :acquisition)", updateHelper.TBConnection);
            command.Parameters.Add(new DataParameter("general", DbDataType.Varchar2, "LM CH GENERAL ParentNode", ParameterDirection.Input));
            command.Parameters.Add(new DataParameter("acquisition", DbDataType.Varchar2, "LM CH ACQUISITION ParentNode", ParameterDirection.Input));
            command.ExecuteNonQuery();
        }
    }
}
