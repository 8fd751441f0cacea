/*
 * Registers a fixed tree of client workflows through the update helper: six top-level category
 * nodes, each followed by the workflows that belong to it. Before that, a direct SQL update adds
 * 10 to the PRIORITY of two existing parent-node workflows, while the new categories take
 * priorities 1 to 6. Each member workflow comes from a method of a single Workflows instance. The
 * private helper reads that method's description attribute for name, parent, picture, priority,
 * system flag and target, resolves the parent by name on the connection, and builds the workflow
 * script from the method. Categories must therefore be written before their members.
 */
using System;
using System.Resources;
using System.Text;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.ObjectWorkflows;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.LM.SG.Kantonskit
{
    internal static class CreateOrReplaceWorkflows
    {
        /// <summary>
        /// Picture name shared by the six category nodes; member workflows take their picture from
        /// their own attribute instead.
        /// </summary>
        private const string NodeWorkflowPictureName = "Workflow";

        /// <summary>
        /// Throws ArgumentNullException on a null helper before any database change is made, since
        /// the SQL update and all registrations go through its connection.
        /// </summary>
        internal static void CreateOrUpdate(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");

            (new Autodesk.Map.IM.Data.Provider.Command("UPDATE TB_WORKFLOW set PRIORITY = PRIORITY + 10 WHERE NAME in ('LM CH GENERAL ParentNode', 'LM CH ACQUISITION ParentNode')", (Autodesk.Map.IM.Data.Provider.Connection)updateHelper.TBConnection)).ExecuteNonQuery();
            // Single instance that is the target of every workflow delegate created below.
            var wfsCollection = new Workflows();


            // Top-level category (parent null, priority 1), written before the workflows that
            // follow it so that a parent lookup by name on the connection can resolve it.
            updateHelper.AddOrUpdateWorkflow("LMCH_OWNERSCHIP", Properties.Resources.WorkflowCategoryCaptionOW, NodeWorkflowPictureName, 1, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client);
            // The delegate only carries the method; its WorkflowMethodDescriptionAttribute, not
            // this call, decides the workflow's name, parent and priority.
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfProperty), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfRealEstate), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfDPR), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfBoundaryPoint), updateHelper, Properties.Resources.ResourceManager);

            updateHelper.AddOrUpdateWorkflow("LMCH_BUILDING", Properties.Resources.WorkflowCategoryCaptionBU, NodeWorkflowPictureName, 2, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfPlanningPermission), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfProjBuilding), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfBuilding), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfLCBuilding), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfSOBuilding), updateHelper, Properties.Resources.ResourceManager);

            updateHelper.AddOrUpdateWorkflow("LMCH_LANDCOVER", Properties.Resources.WorkflowCategoryCaptionLC, NodeWorkflowPictureName, 3, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfLandCover), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfLCSinglePoint), updateHelper, Properties.Resources.ResourceManager);

            updateHelper.AddOrUpdateWorkflow("LMCH_SINGELOBJECT", Properties.Resources.WorkflowCategoryCaptionSO, NodeWorkflowPictureName, 4, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfSingleObject), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfSOSurface), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfSOLineElement), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfSOPointElement), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfSOSinglePoint), updateHelper, Properties.Resources.ResourceManager);


            updateHelper.AddOrUpdateWorkflow("LMCH_ADMINISTRATIV", Properties.Resources.WorkflowCategoryCaptionAD, NodeWorkflowPictureName, 5, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfPlan), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfLocation), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfLocalName), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfPlaceName), updateHelper, Properties.Resources.ResourceManager);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfNamedLocality), updateHelper, Properties.Resources.ResourceManager);

            updateHelper.AddOrUpdateWorkflow("LMCH_PIPE", Properties.Resources.WorkflowCategoryCaptionPI, NodeWorkflowPictureName, 6, null, true, Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client);
            AddOrUpdateWorkflow(new DocumentStructure.WorkflowMethod(wfsCollection.wfPipeObject), updateHelper, Properties.Resources.ResourceManager);


        }


        /// <summary>
        /// Turns one attributed method into a workflow row. It takes the first
        /// WorkflowMethodDescriptionAttribute declared directly on the method (inherited ones are
        /// ignored) and throws InvalidOperationException if there is none. It then picks a
        /// localized caption, looks up the parent workflow by the attribute's ParentWorkflowName
        /// and passes the script generated from the method.
        /// </summary>
        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod, DocumentStructure updateHelper, ResourceManager resourceManager)
        {
            var attributes = workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[];
            if (attributes.Length < 1)
            { throw new InvalidOperationException("All workflow methods need to describe itself."); }

            WorkflowMethodDescriptionAttribute attribute = attributes[0];


            // Looks the caption up under Properties.Resources.Culture; if the key is missing or
            // its text is empty, the workflow falls back to its internal name, e.g. a key with no
            // entry yields a caption equal to attribute.Name.
            var caption = resourceManager.GetString(attribute.CaptionResourceString, Properties.Resources.Culture);
            if (string.IsNullOrEmpty(caption))
            {
                caption = attribute.Name;
            }

            // The parent is resolved at call time from the connection's workflow collection, so it
            // reflects categories registered earlier in CreateOrUpdate.
            updateHelper.AddOrUpdateWorkflow(attribute.Name, caption, updateHelper.TBConnection.Workflows[attribute.ParentWorkflowName]
                , attribute.Picture, attribute.Priority, DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod), attribute.IsSystem, attribute.Target);


        }

    }
}
