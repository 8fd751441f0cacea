/*
 * Registers this module's workflows in the document structure under three category workflows:
 * acquisition, analysis and report. CreateOrUpdate adds or updates each category node and then
 * registers the method workflows that belong to it. Each method goes through AddOrUpdateWorkflow,
 * which reads the method's WorkflowMethodDescriptionAttribute, resolves a localized caption and
 * attaches the workflow to the parent workflow named in that attribute. The parent is looked up by
 * name in TBConnection.Workflows, so each category call comes before the methods that name it as
 * their parent.
 */
using System;
using System.Resources;
using Autodesk.Map.IM.Data;
using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.DataModel
{
    internal static class CreateOrUpdateWorkflows
    {
        /// <summary>
        /// Picture name shared by all three category nodes created in CreateOrUpdate.
        /// </summary>
        private const string NodeWorkflowPictureName = "Workflow";

        ///<summary>
        /// Creates or adapts the workflows of this module.
        ///</summary>
        ///<param name="updateHelper">Instance of the update structure processor.</param>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // A null helper stops the step before any workflow is written.
            if (updateHelper == null) { throw new ArgumentNullException("updateHelper"); }

            // One instance supplies every workflow method delegate passed below, read from its
            // fields.
            WelbeTroWorkflows workflows = new WelbeTroWorkflows();

            //Acquisition
            updateHelper.AddOrUpdateWorkflow("GBWA_ACQUISITION", Resources.WorkflowCategoryCaptionAC, NodeWorkflowPictureName,
                1, null, true, ExecutionTarget.Client);
            // These nine methods follow the acquisition category created just above and are
            // registered in the order listed.
            AddOrUpdateWorkflow(workflows.wfCreateNetworkPipe, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreateNetworkPoints, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreateSite, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreateLogger, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreateDamage, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreatePressurezone, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfRemovePressurezone, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreateCustomHelpLine, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfCreateGeneralization, updateHelper, Resources.ResourceManager);

            //Analysis
            updateHelper.AddOrUpdateWorkflow("GBWA_ANALYSIS", Resources.WorkflowCategoryCaptionAN, NodeWorkflowPictureName, 5,
                null, true, ExecutionTarget.Client);
            // Both analysis methods come after the analysis category node is added.
            AddOrUpdateWorkflow(workflows.wfFindNonSplitPointOnPipe, updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(workflows.wfSpreadNetworkPoints, updateHelper, Resources.ResourceManager);

            //Report
            updateHelper.AddOrUpdateWorkflow("GBWA_REPORT", Resources.WorkflowCategoryCaptionRP, NodeWorkflowPictureName, 9,
                null, true, ExecutionTarget.Client);
            // Only one method is registered under the report category.
            AddOrUpdateWorkflow(workflows.wfGenerateReport, updateHelper, Resources.ResourceManager);
        }

        /// <summary>
        /// Creates or adapts a single workflow method.
        /// </summary>
        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
        {
            // Only attributes declared directly on the method are read, because inheritance lookup
            // is turned off by the false argument.
            WorkflowMethodDescriptionAttribute[] workflowMethodDescription = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];

            // A method without the description attribute throws and aborts the whole step, so
            // every method passed in CreateOrUpdate must carry the attribute.
            if (workflowMethodDescription.Length < 1) { throw new InvalidOperationException("All workflow methods need to describe itself."); }

            // If several description attributes are present, only the first one is used.
            WorkflowMethodDescriptionAttribute methodDescription = workflowMethodDescription[0];

            // The caption key comes from the attribute and is resolved for Resources.Culture, so
            // the caption follows the culture the resources are set to.
            string caption = resourceManager.GetString(methodDescription.CaptionResourceString, Resources.Culture);
            if (String.IsNullOrEmpty(caption))
            {
                // Fallback for a missing or empty resource entry: the workflow then shows its
                // internal name as the caption.
                caption = methodDescription.Name;
            }

            // The parent is resolved by the name given in the attribute, and the script is
            // generated from the method delegate itself, so the stored workflow calls back into
            // that method.
            updateHelper.AddOrUpdateWorkflow(methodDescription.Name, caption, updateHelper.TBConnection.Workflows[methodDescription.ParentWorkflowName],
                methodDescription.Picture, methodDescription.Priority, DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod), methodDescription.IsSystem, methodDescription.Target);
        }
    }
}
