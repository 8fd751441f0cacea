/*
 * Creates or refreshes the module's workflow tree. Two category nodes are written directly, and
 * each workflow method is registered from the description attribute placed on that method.
 * Categories must come first, because each method's registration looks up its parent node by name
 * in the connection's workflows. So the acquisition category has to exist before the conductor and
 * point workflows, and the report category before the report workflow.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    /// <summary>
    /// Helper class for creation and update of workflows.
    /// </summary>
    internal static class CreateOrUpdateWorkflows
    {
        /// <summary>
        /// Picture shared by both category nodes.
        /// </summary>
        private const string NodeWorkflowPictureName = "Workflow";

        /// <summary>
        /// Create aor update workflows based on application/application-scheme
        /// </summary>
        /// <param name="updateHelper">document structure update helper</param>
        /// <exception cref="ArgumentNullException"><paramref name="updateHelper"/> is <see langword="null"/></exception>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            var wfs = new GBGroundingWorkflows();
            // Priorities 1 and 9 set the order of the two categories; null passes no script for a
            // category node.
            updateHelper.AddOrUpdateWorkflow("GBGD_ACQUISITION", Properties.Resources.WorkflowCategoryCaptionAC, NodeWorkflowPictureName, 1, null);
            AddOrUpdateWorkflow(wfs.wfCreateConductor, updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(wfs.wfCreatePoint, updateHelper, Properties.Resources.ResourceManager);
            updateHelper.AddOrUpdateWorkflow("GBGD_REPORT", Properties.Resources.WorkflowCategoryCaptionRP, NodeWorkflowPictureName, 9, null);
            AddOrUpdateWorkflow(wfs.wfGenerateReport, updateHelper, Properties.Resources.ResourceManager);
        }

        /// <summary>
        /// Add or update a single workflow.
        /// </summary>
        /// <param name="workflowmethod">Workflow method</param>
        /// <param name="updateHelper">update helper class</param>
        /// <param name="resourceManager">resource manager</param>
        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
        {
            var wfDesc = new SortedDictionary<string, KeyValuePair<DocumentStructure.WorkflowMethod, WorkflowMethodDescriptionAttribute>>(StringComparer.OrdinalIgnoreCase);

            // Reads the attribute from the method behind the delegate, ignoring inherited
            // attributes.
            WorkflowMethodDescriptionAttribute[] descAttrTemp = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];
            // A workflow method without the description attribute aborts the whole step.
            if (descAttrTemp.Length < 1) throw new InvalidOperationException("All workflow methods need to describe itself.");
            var descAttr = descAttrTemp[0];

            // Looks up the localized caption under the resource culture. If the key is missing or
            // empty, GetString yields null or empty and the attribute's Name is used, so the node
            // never lacks a caption.
            var caption = resourceManager.GetString(descAttr.CaptionResourceString, Properties.Resources.Culture);
            if (string.IsNullOrEmpty(caption))
            {
                caption = descAttr.Name;
            }
            // The parent node is resolved by name from the attribute, and the script is generated
            // from the method itself.
            updateHelper.AddOrUpdateWorkflow(descAttr.Name, caption, updateHelper.TBConnection.Workflows[descAttr.ParentWorkflowName], descAttr.Picture, descAttr.Priority, DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod), descAttr.IsSystem, descAttr.Target);
        }
    }
}
