/*
 * Registers the grounding workflows in the data model: two category nodes, acquisition and
 * reporting, each followed by the workflow methods of one GBGroundingWorkflows instance that
 * belong under it. The helper takes each method's name, parent, picture, priority, system flag and
 * target from its WorkflowMethodDescriptionAttribute and builds the script from the method
 * delegate.
 */
using System;
using System.Text;
using Autodesk.Map.IM.Update;
using static Autodesk.Map.IM.Data.Workflow;
using System.Reflection;
using System.Resources;
using BELDERIX.IM.CH.Grounding.Properties;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
	static class CreateOrReplaceWorkflows
	{
		private const string NodeWorkflowPictureName = "Workflow";

		/// <summary>
		/// The categories get priority 1 and 9 and no parent. They are added before their methods
		/// so that the helper's parent lookup by name can find them.
		/// </summary>
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
				throw new ArgumentNullException("updateHelper");

			GBGroundingWorkflows wf = new GBGroundingWorkflows();

			// Erfassung
			updateHelper.AddOrUpdateWorkflow(
				"GBGD_ACQUISITION",
				Resources.WorkflowCategoryCaptionAC,
				NodeWorkflowPictureName,
				1,
				null,
				true,
                default(Autodesk.Map.IM.Data.Workflow.ExecutionTarget));

			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wf.wfCreateConductor), updateHelper, Properties.Resources.ResourceManager);
			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wf.wfCreatePoint), updateHelper, Properties.Resources.ResourceManager);



			// Reporting
			updateHelper.AddOrUpdateWorkflow(
				"GBGD_REPORT",
				Resources.WorkflowCategoryCaptionRP, NodeWorkflowPictureName, 9,
				null,
				true,
                default(Autodesk.Map.IM.Data.Workflow.ExecutionTarget));
			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wf.wfGenerateReport), updateHelper, Properties.Resources.ResourceManager);


		}

		/// <summary>
		/// Reads only the attribute declared directly on the method, not inherited ones. It throws
		/// InvalidOperationException when the attribute is absent, so every method passed here must
		/// carry the description.
		/// </summary>
		private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
		{
			object[] atts = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false);
			if (atts.Length < 1)
				throw new InvalidOperationException("All workflow methods need to describe itself.");

			WorkflowMethodDescriptionAttribute description = atts[0] as WorkflowMethodDescriptionAttribute;

			// The caption comes from the given resource manager in Resources.Culture; when the key
			// has no entry or an empty one, the workflow name is shown instead.
			string workflowCaption = resourceManager.GetString(description.CaptionResourceString, Resources.Culture);
			if (string.IsNullOrEmpty(workflowCaption))
				workflowCaption = description.Name;

			updateHelper.AddOrUpdateWorkflow(
				description.Name,
				workflowCaption,
				updateHelper.TBConnection.Workflows[description.ParentWorkflowName],
				description.Picture,
				description.Priority,
				DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod),
				description.IsSystem,
                description.Target);
		}
	}
}
