/*
 * Registers two workflows through the update helper: a topic node named SCHEMATICS ParentNode and,
 * beneath it, SCHEMATICS BuildSchematic. The script of BuildSchematic is generated from the
 * BuildSchematic method of a SchematicWorkflows instance and runs at the client. The topic is
 * added first because the build workflow finds its parent by looking up the topic's name in the
 * connection's Workflows. A further helper builds a workflow from the
 * WorkflowMethodDescriptionAttribute declared on a method.
 */
using Autodesk.Map.IM.Data;
using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Schematics.UI;
using Autodesk.Map.IM.Update;
using System;
using System.Resources;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class CreateOrUpdateWorkflows
    {
        private const string WFTOPICSCHEMANTICSNAME = "SCHEMATICS ParentNode";
        private const string TOPICSCHEMANTICSPICTURE = "Workflow";
        private const string WFBUILDSCHEMATICSNAME = "SCHEMATICS BuildSchematic";
        private const string WFBUILDSCHEMATICSPICTURE = "BuildSchematic";

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // Create or update workflows
            AddOrUpdateWorkflowTopicSchematics(updateHelper);
            // Must stay after the topic call, since its parent is resolved by name from the
            // Workflows collection.
            AddOrUpdateWorkflowBuildSchematic(updateHelper);
        }

        /// <summary>
        /// Takes the parent, picture, priority, system flag and target from the first
        /// WorkflowMethodDescriptionAttribute on the method, and throws InvalidOperationException
        /// when none is declared. The caption is read from resourceManager in Resources.Culture; a
        /// missing or empty string falls back to the attribute's Name. For example, a caption key
        /// with no resource entry shows the raw Name.
        /// </summary>
        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
        {
            // get method attributes
            var methodAttributes = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];

            // check method attributes 
            if (methodAttributes.Length < 1)
            {
                throw new InvalidOperationException("All workflow methods need to describe itself.");
            }

            WorkflowMethodDescriptionAttribute methodAttribute = methodAttributes[0];
            string workflowCaption = resourceManager.GetString(methodAttribute.CaptionResourceString, Resources.Culture);

            if (string.IsNullOrEmpty(workflowCaption))
            {
                workflowCaption = methodAttribute.Name;
            }

            // add workflow
            updateHelper.AddOrUpdateWorkflow(methodAttribute.Name,
                                             workflowCaption,
                                             updateHelper.TBConnection.Workflows[methodAttribute.ParentWorkflowName],
                                             methodAttribute.Picture,
                                             methodAttribute.Priority,
                                             DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod),
                                             methodAttribute.IsSystem, methodAttribute.Target);
        }

        private static void AddOrUpdateWorkflowTopicSchematics(DocumentStructure updateHelper)
        {
            // Passes no script method: only the name, the localized caption, picture Workflow and
            // priority 1 are given, with null as the last argument.
            updateHelper.AddOrUpdateWorkflow(WFTOPICSCHEMANTICSNAME,
                                             Resources.wfTopicSchematic,
                                             TOPICSCHEMANTICSPICTURE, 1, null);
        }

        private static void AddOrUpdateWorkflowBuildSchematic(DocumentStructure updateHelper)
        {
            SchematicWorkflows workflows = new();

            updateHelper.AddOrUpdateWorkflow(WFBUILDSCHEMATICSNAME,
                                             Resources.wfBuildSchematic,
                                             updateHelper.TBConnection.Workflows[WFTOPICSCHEMANTICSNAME],
                                             WFBUILDSCHEMATICSPICTURE,
                                             1,
                                             DocumentStructure.CreateWorkflowScriptForMethod(new DocumentStructure.WorkflowMethod(workflows.BuildSchematic)),
                                             true, ExecutionTarget.AtClient);
        }
    }
}
