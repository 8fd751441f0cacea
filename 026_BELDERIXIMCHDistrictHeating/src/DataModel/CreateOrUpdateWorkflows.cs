/*
 * Registers the district heating workflows with the update helper. It first adds a top-level
 * acquisition workflow without a script, then one workflow per listed method of the workflow
 * plugin. For each method, AddOrUpdateWorkflow reads its WorkflowMethodDescriptionAttribute for
 * name, parent, picture, priority, system flag and target. It then resolves a localized caption
 * and generates the script from the delegate. The parent is looked up by name on the connection,
 * so it must already exist when a child is added.
 */
using System;
using System.Resources;

using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Update;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

using Properties = BELDERIX.IM.CH.DistrictHeating.Properties;
using WorkflowPlugin = BELDERIX.IM.CH.DistrictHeating.Workflows.WorkflowPlugin;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

internal static class CreateOrUpdateWorkflows
{
    private const string NodeWorkflowPictureName = "Workflow";

    /// <summary>
    /// Prüft die Vordefinierten Workflow-Schritte und korrigiert abhängige Elemente bei einer Änderung
    /// </summary>
    /// <param name="updateHelper">Nicht <c>null</c>.</param>
    /// <exception cref="InvalidOperationException"></exception>
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
        if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }
        WorkflowPlugin workflowCreator = new();
        // Added before the method workflows, so a child whose attribute names this workflow as its
        // parent can find it on the connection.
        updateHelper.AddOrUpdateWorkflow(
            "GBDH_ACQUISITION",
            Properties.Resources.WorkflowCategoryCaptionAC,
            NodeWorkflowPictureName,
            1,
            null,
            true,
            ExecutionTarget.Server);
        AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(workflowCreator.SegmentCreation), updateHelper, Properties.Resources.ResourceManager);
        AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(workflowCreator.SiteCreation), updateHelper, Properties.Resources.ResourceManager);
        AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(workflowCreator.wfCreateGeneralization), updateHelper, Properties.Resources.ResourceManager);
        AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(workflowCreator.wfFindNonSplitPointOnPipe), updateHelper, Properties.Resources.ResourceManager);
    }

    private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
    {
        var methodInfo = workflowmethod.Method;
        //Attribute collectoin
        var attObjects = methodInfo.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];
        // A method without the description attribute stops the whole run with an exception, and
        // later methods are not registered.
        if (attObjects.Length < 1)
        {
            throw new InvalidOperationException("All workflow methods need to describe itself.");
        }
        var att = attObjects[0];
        // The caption is looked up in the resource culture. It falls back to the attribute's Name
        // when the key yields null or empty text.
        var caption = resourceManager.GetString(att.CaptionResourceString, Properties.Resources.Culture);
        if (string.IsNullOrEmpty(caption))
        {
            caption = att.Name;
        }

        updateHelper.AddOrUpdateWorkflow(
            att.Name,
            caption,
            updateHelper.TBConnection.Workflows[att.ParentWorkflowName],
            att.Picture,
            att.Priority,
            DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod),
            att.IsSystem,
            att.Target);
    }

}
