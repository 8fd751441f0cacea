/*
 * Registers the workflow tree: two root nodes, then two groups of child workflows built from
 * methods of GeneralWorkflows and AcquisitionWorkflows. For each method in a group,
 * SetPriorityAndAddOrUpdateWorkflows reads its WorkflowMethodDescriptionAttribute and resolves a
 * caption from the resources. It sorts the methods by caption, ignoring case, and stores each one
 * with a priority counting from 1, its parent looked up by name and a script generated from the
 * method. The root nodes are added first, so a child whose ParentWorkflowName names one of them
 * can find it in the connection's workflows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.LandCH.Workflows;
using System.Resources;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
    internal static class CreateOrReplaceWorkflows
    {
        /// <summary>
        /// Picture name shared by both root nodes.
        /// </summary>
        private const string NodeWorkflowPictureName = "Workflow";

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Root nodes get fixed priorities 1 and 2 and no script, so they only group their
            // children.
            updateHelper.AddOrUpdateWorkflow("LM CH GENERAL ParentNode", Resources.WorkflowRootNodeGeneralCaption,
                NodeWorkflowPictureName, 1, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.DesktopAndWeb);
            updateHelper.AddOrUpdateWorkflow("LM CH ACQUISITION ParentNode", Resources.WorkflowRootNodeAcquisitionCaption,
                NodeWorkflowPictureName, 2, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.DesktopAndWeb);

            //add dynamic workflows
            GeneralWorkflows generalWorkflows = new GeneralWorkflows();
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();

            // Each call numbers its own group from 1, so priorities restart for the second group.
            SetPriorityAndAddOrUpdateWorkflows(new DocumentStructure.WorkflowMethod[] {
                    new DocumentStructure.WorkflowMethod(generalWorkflows.CreateMaintenanceJob),
                    new DocumentStructure.WorkflowMethod(acquisitionWorkflows.SplitRealEstate),
                    new DocumentStructure.WorkflowMethod(acquisitionWorkflows.MergeRealEstates),
                    new DocumentStructure.WorkflowMethod(generalWorkflows.SetJobDates)
                }, updateHelper, Resources.ResourceManager);

            SetPriorityAndAddOrUpdateWorkflows(new DocumentStructure.WorkflowMethod[]
            {
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateProperty),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateLandCover),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateSingleObject),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateName),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateServitude),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateLocation),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.CreateBuilding),
                new DocumentStructure.WorkflowMethod(acquisitionWorkflows.AddBuildingElement)
            }, updateHelper, Resources.ResourceManager);
        }

        /// <summary>
        /// Sets the priority of the methods and creates or updates the workflows in the database.
        /// This method sorts the given methods by their captions, ignoring case.
        /// Then counts the priority up beginning with one. This priority
        /// number is stored into the database.
        /// </summary>
        /// <param name="workflowList">List of workflows.</param>
        /// <param name="updateHelper">An <see cref="DocumentStructure"/> instance.</param>
        /// <param name="resourceManager">Resource Manager to get the correct caption strings.</param>
        private static void SetPriorityAndAddOrUpdateWorkflows(ICollection<DocumentStructure.WorkflowMethod> workflowList, DocumentStructure updateHelper, ResourceManager resourceManager)
        {
            // Keyed by resolved caption with case ignored. Two methods whose captions differ only
            // in case, or match exactly, make Add throw ArgumentException.
            SortedDictionary<string, KeyValuePair<DocumentStructure.WorkflowMethod, WorkflowMethodDescriptionAttribute>> sortedList =
                new SortedDictionary<string, KeyValuePair<DocumentStructure.WorkflowMethod, WorkflowMethodDescriptionAttribute>>(StringComparer.OrdinalIgnoreCase);
            foreach (DocumentStructure.WorkflowMethod workflow in workflowList)
            {
                // Only the first description attribute is used. A method without one stops the
                // whole group with InvalidOperationException before anything is written.
                WorkflowMethodDescriptionAttribute[] attributes = workflow.Method.GetCustomAttributes(typeof(
                        WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];

                if (attributes.Length < 1)
                {
                    throw new InvalidOperationException("All workflow methods need to describe itself.");
                }

                WorkflowMethodDescriptionAttribute attribute = attributes[0];
                // The caption comes from the resources for Resources.Culture. A missing or empty
                // resource string falls back to the attribute's Name, which then also serves as
                // the sort key.
                string resName = resourceManager.GetString(attribute.CaptionResourceString, Resources.Culture);
                if (string.IsNullOrEmpty(resName))
                {
                    resName = attribute.Name;
                }
                sortedList.Add(resName, new KeyValuePair<DocumentStructure.WorkflowMethod,
                    WorkflowMethodDescriptionAttribute>(workflow, attribute));
            }

            // Pre-increment makes the first entry priority 1. For example, captions "beta",
            // "Alpha" and "Gamma" are stored as Alpha 1, beta 2 and Gamma 3.
            int priorityNumber = 0;
            foreach (KeyValuePair<string, KeyValuePair<DocumentStructure.WorkflowMethod,
                WorkflowMethodDescriptionAttribute>> entry in sortedList)
            {
                WorkflowMethodDescriptionAttribute attribute = entry.Value.Value;
                DocumentStructure.WorkflowMethod workflow = entry.Value.Key;
                string name = entry.Key;

                // The attribute's Name identifies the workflow, and the resolved caption is its
                // display text. The parent is looked up by name in the connection's workflows, and
                // the script is generated from the method delegate.
                updateHelper.AddOrUpdateWorkflow(attribute.Name, name, updateHelper.TBConnection.Workflows[attribute.ParentWorkflowName],
                    attribute.Picture, ++priorityNumber,
                    DocumentStructure.CreateWorkflowScriptForMethod(workflow),
                    attribute.IsSystem, attribute.Target);
            }
        }
    }
}
