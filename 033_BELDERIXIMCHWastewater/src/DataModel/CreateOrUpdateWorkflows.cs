/*
 * Registers the wastewater workflows in three categories, acquisition, analysis and report, with
 * priorities 1, 5 and 9. CreateOrUpdate builds one GBWastewaterWorkflows instance and passes it to
 * the three group methods, each of which first adds or updates its category node and then its
 * workflow methods. For each method, AddOrUpdateWorkflow reads the
 * WorkflowMethodDescriptionAttribute on the delegate's target method. It takes name, caption
 * resource, parent, picture, priority, system flag and target from that attribute, and builds the
 * script with DocumentStructure.CreateWorkflowScriptForMethod.
 */
using System;

using Autodesk.Map.IM.Update;

using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Creates or updates workflows.
    /// </summary>
    static class CreateOrUpdateWorkflows
    {
        /// <summary>
        /// Picture name given only to the three category nodes; the individual workflows take their
        /// picture from their attribute.
        /// </summary>
        private const string NodeWorkflowPictureName = "Workflow";

        /// <summary>
        /// Creates or updates workflows.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // Check parameters
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // New reference to workflow class
            GBWastewaterWorkflows generalWorkflowInstance = new();

            // Groups are registered in priority order, and all of them share the one instance
            // whose methods back the delegates.
            AddAqusitionWorkflowsPrio1(updateHelper, generalWorkflowInstance);
            AddAnalasysWorkflowsPrio5(updateHelper, generalWorkflowInstance);
            AddReportWorkflowsPrio9(updateHelper, generalWorkflowInstance);
        }

        /// <summary>
        /// Creates or updates workflows
        /// </summary>
        /// <param name="updateHelper">helper class with methods to simplify up- and downdates.</param>
        private static void AddAqusitionWorkflowsPrio1(DocumentStructure updateHelper, GBWastewaterWorkflows generalWorkflowInstance)
        {
            // The category is added before its methods, so if a method's attribute names it as
            // parent, the Workflows lookup in AddOrUpdateWorkflow can find it.
            updateHelper.AddOrUpdateWorkflow("MIMERA_ACQUISITION", Resources.wfCategoryCaptionAC, NodeWorkflowPictureName, 1, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Both);

            // 805441: Netzpunkte (einzelne)
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfCreateNetworkSection), updateHelper, Resources.ResourceManager);
            // Workflows are registered in the order listed; a method without a
            // WorkflowMethodDescriptionAttribute throws and stops every registration after it.
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfCreateNetworkPoints), updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfCreateSite), updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfCreateSiteExtended), updateHelper, Resources.ResourceManager);


            // 805446: Schacht: Erstellung
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfManholeCreationWithParts), updateHelper, Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfManholeCreationWithPartsExtended), updateHelper, Resources.ResourceManager);

            // 805443: Generalisierung; 805450: Netzgraphik: Generalisierung
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfCreateGeneralization), updateHelper, Resources.ResourceManager);

        }

        /// <summary>
        /// Creates or updates workflows.
        /// </summary>
        private static void AddAnalasysWorkflowsPrio5(DocumentStructure updateHelper, GBWastewaterWorkflows generalWorkflowInstance)
        {
            updateHelper.AddOrUpdateWorkflow("MIMERA_ANALYSIS", Resources.wfCategoryCaptionAN, NodeWorkflowPictureName, 5, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Both);

            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfFindNonSplitPointOnPipe), updateHelper, Resources.ResourceManager);
        }

        /// <summary>
        /// Creates or updates workflows.
        /// </summary>
        private static void AddReportWorkflowsPrio9(DocumentStructure updateHelper, GBWastewaterWorkflows generalWorkflowInstance)
        {
            updateHelper.AddOrUpdateWorkflow("MIMERA_REPORT", Resources.wfCategoryCaptionRP, NodeWorkflowPictureName, 9, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Both);

            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(generalWorkflowInstance.wfGenerateReport), updateHelper, Resources.ResourceManager);
        }


        /// <summary>
        /// Helpfunktion um einzelne Workflows mit Hilfe der WorkflowsMethodDescription Attribute anzulden 
        /// bzw zu aktualisieren
        /// </summary>
        /// <param name="workflowmethod">Workflowmethode für die über die Attribute als workflow verfügbar gemacht werden soll</param>
        /// <param name="updateHelper">Helfer Klasse für Up- and Downdates</param>
        /// <param name="resourceManager">Ressourcemanager der verwendeten Assembly für die Übersetzung der Captions</param>
        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod
                                                , DocumentStructure updateHelper
                                                , System.Resources.ResourceManager resourceManager)
        {
            // Passing false ignores inherited attributes. The result is cast to an array of the
            // attribute type, so attrMD holds only WorkflowMethodDescriptionAttribute entries.
            WorkflowMethodDescriptionAttribute[] attrMD = ((System.Attribute[])workflowmethod.Method.GetCustomAttributes(
                                                           typeof(WorkflowMethodDescriptionAttribute), false))
                                                           as WorkflowMethodDescriptionAttribute[];

            // Check if attribute exists
            if (attrMD.Length < 1)
            {
                // Without the attribute there is no name, parent or priority to register, so the
                // whole update fails here.
                throw new InvalidOperationException("All workflow methods need to describe itself.");
            }

            // Only the first entry is read, even if a method carries several.
            WorkflowMethodDescriptionAttribute workflowMethodDescription = attrMD[0];

            // Get caption 
            string workflowmethodCaption = resourceManager.GetString(workflowMethodDescription.CaptionResourceString, Resources.Culture);
            // ResourceManager.GetString returns null when the key is missing. In that case, or
            // when the text is empty, the attribute's Name becomes the caption; for example, a
            // missing caption key shows the method's registered name.
            if (String.IsNullOrEmpty(workflowmethodCaption))
            {
                workflowmethodCaption = workflowMethodDescription.Name;
            }

            // Add or Update method 
            updateHelper.AddOrUpdateWorkflow(workflowMethodDescription.Name
                                     , workflowmethodCaption
                                     , updateHelper.TBConnection.Workflows[workflowMethodDescription.ParentWorkflowName]
                                     , workflowMethodDescription.Picture
                                     , workflowMethodDescription.Priority
                                     , DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod)
                                     , workflowMethodDescription.IsSystem
                                     , workflowMethodDescription.Target);

            return;
        }

    }
}
