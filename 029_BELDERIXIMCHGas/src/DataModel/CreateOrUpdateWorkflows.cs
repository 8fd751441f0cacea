/*
 * Registers the gas workflows in the document structure. It first registers three categories with
 * resource-based captions and priorities 1, 5 and 9, each followed by the workflow methods listed
 * under it. Every method comes from one GBGasWorkflows instance and is passed as a WorkflowMethod
 * delegate to AddOrUpdateWorkflow. That method reads the method's
 * WorkflowMethodDescriptionAttribute for the name, caption key, parent, picture, priority, system
 * flag and target, then registers a script generated from the method. A method's parent is looked
 * up by name in TBConnection.Workflows at registration time, so any category it names must be
 * registered earlier in the sequence.
 */
using System;
using System.Resources;
using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Gas.DataModel
{
  internal static class CreateOrUpdateWorkflows
  {
    /// <summary>
    /// Picture name shared by the three categories. Methods take their picture from their attribute
    /// instead.
    /// </summary>
    private const string NodeWorkflowPictureName = "Workflow";

    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");

      // All delegates below bind to this single instance.
      GBGasWorkflows gasWorkflows = new GBGasWorkflows();

      // The category name is fixed and its caption comes from resources. The three categories get
      // priorities 1, 5 and 9 as passed here.
      updateHelper.AddOrUpdateWorkflow("BELLARIO_ACQUISITION", Properties.Resources.WorkflowCategoryCaptionAC, NodeWorkflowPictureName, 1, null, true, default(ExecutionTarget));
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreateNetworkPipe), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreateNetworkPoints), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreateSite), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreateLogger), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreateDamage), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreatePressurezone), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfRemovePressurezone), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfCreateGeneralization), updateHelper, Properties.Resources.ResourceManager);

      updateHelper.AddOrUpdateWorkflow("BELLARIO_ANALYSIS", Properties.Resources.WorkflowCategoryCaptionAN, NodeWorkflowPictureName, 5, null, true, default(ExecutionTarget));
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfFindNonSplitPointOnPipe), updateHelper, Properties.Resources.ResourceManager);
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfSpreadNetworkPoints), updateHelper, Properties.Resources.ResourceManager);

      updateHelper.AddOrUpdateWorkflow("BELLARIO_REPORT", Properties.Resources.WorkflowCategoryCaptionRP, NodeWorkflowPictureName, 9, null, true, default(ExecutionTarget));
      AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(gasWorkflows.wfGenerateReport), updateHelper, Properties.Resources.ResourceManager);

    }

    private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
    {
      // Only attributes declared directly on the method are read, since inherit is false. The
      // typed GetCustomAttributes overload returns an array of the requested attribute type, so
      // the cast succeeds.
      WorkflowMethodDescriptionAttribute[] descriptions = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];
      // A method without the attribute stops registration with InvalidOperationException.
      // Categories and methods handled before it remain registered.
      if (descriptions.Length < 1) throw new InvalidOperationException("All workflow methods need to describe itself.");
      // Only the first attribute is used.
      WorkflowMethodDescriptionAttribute description = descriptions[0];
      // The caption is looked up under Properties.Resources.Culture. A missing or empty entry
      // falls back to the attribute's Name, so an unknown key yields the internal name as the
      // caption.
      string caption = resourceManager.GetString(description.CaptionResourceString, Properties.Resources.Culture);
      if (string.IsNullOrEmpty(caption))
        caption = description.Name;
      // The parent indexer is evaluated at this call, and the script is generated from the
      // delegate's method.
      updateHelper.AddOrUpdateWorkflow(description.Name, caption, updateHelper.TBConnection.Workflows[description.ParentWorkflowName], description.Picture, description.Priority, DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod), description.IsSystem, description.Target);
    }
  }

}
