/*
 * Registers the metadata workflows in the document during a structure update. It first adds or
 * updates the top-level workflow category, then registers the metadata-assignment plug-in method
 * as a workflow under the parent named by its description attribute. The method's caption,
 * picture, priority, parent, system flag and target all come from a
 * WorkflowMethodDescriptionAttribute on that method. The caption is looked up in the resources and
 * falls back to the attribute's name.
 */
using System;
using System.Resources;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.Metadata.WorkflowPlugIns;

namespace BELDERIX.IM.Metadata.DataModel
{
    internal static class CreateOrUpdateWorkflows
    {
        private const string NodeWorkflowPictureName = "Workflow";

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper is null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            var metadataWorkFlowPlugin = new MetadataWorkflowPlugIn();
            // The category is added before the method workflow, which resolves its parent by name
            // from the connection's existing workflows.
            updateHelper.AddOrUpdateWorkflow(
                "GBBT_METADATA",
                Properties.Resources.WorkflowCategoryCaptionMD,
                NodeWorkflowPictureName,
                1);
            
            AddOrUpdateWorkflow(metadataWorkFlowPlugin.wfAssignMetadata, updateHelper,
                Properties.Resources.ResourceManager);
        }

        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod,
            DocumentStructure updateHelper, ResourceManager resourceManager)
        {
            // Reads the description attribute straight from the delegate's method, ignoring
            // inherited attributes; a method without one makes the whole update step fail with
            // InvalidOperationException.
            WorkflowMethodDescriptionAttribute[] arrayAttributes = ((Attribute[])workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false)) as WorkflowMethodDescriptionAttribute[];
            if (arrayAttributes.Length < 1)
            {
                throw new InvalidOperationException("All workflow methods need to describe itself.");
            }

            // If several attributes are present, only the first one is used.
            WorkflowMethodDescriptionAttribute workflowMethodDescriptionAttribute = arrayAttributes[0];

            // The resource key comes from the attribute and is resolved in the culture set on the
            // resources class; a missing or empty entry falls back to the attribute's Name, so an
            // unknown key gives a caption equal to the workflow name.
            string caption = resourceManager.GetString(workflowMethodDescriptionAttribute.CaptionResourceString, Properties.Resources.Culture);

            if (string.IsNullOrEmpty(caption))
            {
                caption = workflowMethodDescriptionAttribute.Name;
            }

            updateHelper.AddOrUpdateWorkflow(
                workflowMethodDescriptionAttribute.Name,
                caption,
                updateHelper.TBConnection.Workflows[workflowMethodDescriptionAttribute.ParentWorkflowName],
                workflowMethodDescriptionAttribute.Picture,
                workflowMethodDescriptionAttribute.Priority,
                DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod),
                workflowMethodDescriptionAttribute.IsSystem,
                workflowMethodDescriptionAttribute.Target
                );
        }
    }
}
