/*
 * Registers the street management workflows in the document. It first adds three top-level groups,
 * for acquisition, analysis and reporting, with priorities 1, 4 and 9. It then adds the workflow
 * methods that belong under them. Each method's caption, parent, picture, priority, flags and
 * target are taken from the WorkflowMethodDescriptionAttribute on that method. Call order matters:
 * a group must be registered before any method that names it as parent, because the parent is
 * looked up by name when the child is added.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Autodesk.Map.IM.Data;
using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Forms.Report.Runtime;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
	/// <summary>
	/// A static container class that creates or updates workflows.
	/// </summary>
	internal static class CreateOrUpdateWorkflows
	{
		#region internal 
		/// <summary>Defines the name of the picture that is used as node symbol for a workflow group.</summary>
		private const string NodeWorkflowPictureName = "Workflow";

		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
				throw new ArgumentNullException(nameof(updateHelper));

			// One instance provides the delegates for all four workflow methods below.
			GBStreetmanagementWorkflows GBWorkflowMethods = new GBStreetmanagementWorkflows();
			// Erfassung
			updateHelper.AddOrUpdateWorkflow("GBSM_ACQUISITION", Properties.Resources.WorkflowCategoryCaptionAC, NodeWorkflowPictureName, 1, null, true, ExecutionTarget.Application);

			// These three methods come after GBSM_ACQUISITION is created, so that their parent
			// lookup by name can find it.
			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(GBWorkflowMethods.wfStStreetCreate), updateHelper, Properties.Resources.ResourceManager);
			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(GBWorkflowMethods.wfCoSecCreate), updateHelper, Properties.Resources.ResourceManager);
			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(GBWorkflowMethods.wfRcCreatePositionDetail), updateHelper, Properties.Resources.ResourceManager);

			// Analysewerkzeuge
			updateHelper.AddOrUpdateWorkflow("GBSM_ANALYZE", Properties.Resources.WorkflowCategoryCaptionAN, NodeWorkflowPictureName, 4, null, true, ExecutionTarget.Application);


			// Berichtswesen
			updateHelper.AddOrUpdateWorkflow("GBSM_REPORT", Properties.Resources.WorkflowCategoryCaptionRP, NodeWorkflowPictureName, 9, null, true, ExecutionTarget.Application);

			// This method is added after all three groups exist, so any of them can be its parent.
			AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(GBWorkflowMethods.wfAnPrintReport), updateHelper, Properties.Resources.ResourceManager);
		}

		/// <summary>
		/// Adds the or updates a workflow.
		/// </summary>
		/// <param name="workflowmethod">
		/// The workflowmethod.
		/// </param>
		/// <param name="updateHelper">
		/// The update helper.
		/// </param>
		/// <param name="resourceManager">
		/// The resourceManager.
		/// </param>
		private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
		{
			SortedDictionary<string, KeyValuePair<DocumentStructure.WorkflowMethod, WorkflowMethodDescriptionAttribute>> workflowMethods = new SortedDictionary<string, KeyValuePair<DocumentStructure.WorkflowMethod, WorkflowMethodDescriptionAttribute>>(StringComparer.OrdinalIgnoreCase);

			// Only attributes declared on the method itself are read, because inherit is false.
			object[] att = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];
			// A method with no description attribute stops the whole update with
			// InvalidOperationException.
			if (att.Length < 1)
				throw new InvalidOperationException("All workflow methods need to describe itself.");

			WorkflowMethodDescriptionAttribute desc = (WorkflowMethodDescriptionAttribute) att[0];

			// The caption is resolved in the culture set on Properties.Resources.Culture. For
			// example, a missing resource key or empty text leaves the caption null or empty, and
			// the next line falls back to desc.Name.
			string methodcaption = resourceManager.GetString(desc.CaptionResourceString, Properties.Resources.Culture);
			if (String.IsNullOrEmpty(methodcaption))
				methodcaption = desc.Name;

			// The workflow script is built from the method delegate, and the parent workflow is
			// taken from TBConnection.Workflows by desc.ParentWorkflowName.
			updateHelper.AddOrUpdateWorkflow(desc.Name, methodcaption, updateHelper.TBConnection.Workflows[desc.ParentWorkflowName], desc.Picture, desc.Priority, DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod), desc.IsSystem, desc.Target);


		}
		#endregion 
	}
}
