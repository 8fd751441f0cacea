/*
 * Writes a fixed set of workflows, grouped under six category nodes, into the workflow table
 * through DocumentStructure. It first raises the priority of two named parent nodes by 10 with a
 * direct SQL update on TBConnection. Each block then adds or updates one category node and
 * afterwards the workflows taken from the members of a Workflows instance. For each workflow, the
 * name, parent, picture, priority, system flag and target come from its
 * WorkflowMethodDescriptionAttribute, and the script comes from
 * DocumentStructure.CreateWorkflowScriptForMethod.
 */
using ExecutionTarget = Autodesk.Map.IM.Data.Workflow.ExecutionTarget;
using Workflows = BELDERIX.LM.SG.Kantonskit.Workflows;
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.LM.BE.Kantonskit
{
    internal static class CreateOrReplaceWorkflows
    {
        #region Fields

        /// <summary>
        /// One picture name shared by all six category nodes; the method workflows take their
        /// picture from their attribute instead.
        /// </summary>
        private const string NodeWorkflowPictureName = "Workflow";

        #endregion

        #region Methods

        /// <summary>
        /// Throws ArgumentNullException on a null helper before anything is written. The SQL update
        /// adds 10 on each call, so running this twice leaves those two nodes 20 higher than
        /// before.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null) {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            //Defaultworkflows ans Ende; auch die von anderen Lieferungen
            var command = new Autodesk.Map.IM.Data.Provider.Command("UPDATE TB_WORKFLOW" +
                                                " set PRIORITY = PRIORITY + 10" +
                                                " WHERE NAME in ('LM CH GENERAL ParentNode'" +
                                                ", 'LM CH ACQUISITION ParentNode')", updateHelper.TBConnection);
            // Runs straight away on the helper's connection, before any workflow is added.
            command.ExecuteNonQuery();

            #region Eigentumsrecht-Workflows

            // Only supplies the members that are wrapped in DocumentStructure.WorkflowMethod
            // below; AddOrUpdateWorkflow reads their Method to find the description attribute.
            var guiWorkflows = new Workflows();

            // Each category node gets its caption from the resources, the shared picture, its
            // number (1 to 6 across the blocks), null, true and ExecutionTarget.Client.
            const int category1 = 1;
            updateHelper.AddOrUpdateWorkflow("LMCH_OWNERSCHIP"
                                             , Properties.Resources.WorkflowCategoryCaptionOW
                                             , NodeWorkflowPictureName
                                             , category1, null, true, ExecutionTarget.Client);

            // The same variable is reused for every workflow; each instance is written at once by
            // the call that follows.
            var currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfProperty);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfRealEstate);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfDPR);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);


            // Like the three workflows above, it goes into the database in this block after the
            // LMCH_OWNERSCHIP node; its parent comes from its own attribute.
            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfBoundaryPoint);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            #endregion

            #region Bauten-Workflows
            // The building category node is written before its five workflows.
            const int category2 = 2;
            updateHelper.AddOrUpdateWorkflow("LMCH_BUILDING"
                                             , Properties.Resources.WorkflowCategoryCaptionBU
                                             , NodeWorkflowPictureName
                                             , category2, null, true, ExecutionTarget.Client);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfPlanningPermission);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfProjBuilding);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfBuilding);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfLCBuilding);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfSOBuilding);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            #endregion

            #region Bodenbedeckung-Workflows
            // The land cover block holds two workflows.
            const int category3 = 3;
            updateHelper.AddOrUpdateWorkflow("LMCH_LANDCOVER"
                                             , Properties.Resources.WorkflowCategoryCaptionLC
                                             , NodeWorkflowPictureName
                                             , category3, null, true, ExecutionTarget.Client);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfLandCover);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfLCSinglePoint);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            #endregion

            #region SO-Workflows

            // The node name is used as it stands when it is added or updated.
            const int category4 = 4;
            updateHelper.AddOrUpdateWorkflow("LMCH_SINGELOBJECT"
                                             , Properties.Resources.WorkflowCategoryCaptionSO
                                             , NodeWorkflowPictureName
                                             , category4, null, true, ExecutionTarget.Client);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfSingleObject);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfSOSurface);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfSOLineElement);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfSOPointElement);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfSOSinglePoint);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);
            #endregion

            #region Administrative Gebiete-Workflows

            // The administrative block adds five workflows after its node.
            const int category5 = 5;
            updateHelper.AddOrUpdateWorkflow("LMCH_ADMINISTRATIV"
                                             , Properties.Resources.WorkflowCategoryCaptionAD
                                             , NodeWorkflowPictureName
                                             , category5, null, true, ExecutionTarget.Client);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfPlan);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfLocation);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfLocalName);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfPlaceName);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfNamedLocality);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);

            #endregion

            #region Ver-/Entsorgung
            // The last block holds a single workflow.
            const int category6 = 6;
            updateHelper.AddOrUpdateWorkflow("LMCH_PIPE"
                                             , Properties.Resources.WorkflowCategoryCaptionPI
                                             , NodeWorkflowPictureName
                                             , category6, null, true, ExecutionTarget.Client);

            currentWorkflowMethod = new DocumentStructure.WorkflowMethod(guiWorkflows.wfPipeObject);
            AddOrUpdateWorkflow(currentWorkflowMethod
                                , updateHelper);
            #endregion

        }

        /// <summary>
        /// Throws InvalidOperationException when the method has no
        /// WorkflowMethodDescriptionAttribute. Inherited attributes are not searched because the
        /// second argument is false.
        /// </summary>
        private static void AddOrUpdateWorkflow(DocumentStructure.WorkflowMethod workflowmethod
                                                , DocumentStructure updateHelper)
        {
            var attributes = (workflowmethod.Method.GetCustomAttributes(typeof(WorkflowMethodDescriptionAttribute), false) as WorkflowMethodDescriptionAttribute[]);

            if (attributes.Length < 1) {
                throw new InvalidOperationException("All workflow methods need to describe itself.");
            }

            // Only the first attribute is used when there are several. Its ParentWorkflowName is
            // looked up by name in TBConnection.Workflows, so the parent node can come from this
            // delivery or from another one.
            var currentDescription = attributes[0];

            // The workflow's name is its caption: BE's resources hold check messages under SG's
            // caption keys (wfProperty, ...), no captions.
            var displayName = currentDescription.Name;

            //Unabhängig von der Blattstruktur vom ersten Attribut nehmen
            updateHelper.AddOrUpdateWorkflow(currentDescription.Name
                                             , displayName
                                             , updateHelper.TBConnection.Workflows[currentDescription.ParentWorkflowName]
                                             , currentDescription.Picture
                                             , currentDescription.Priority
                                             , DocumentStructure.CreateWorkflowScriptForMethod(workflowmethod)
                                             , currentDescription.IsSystem
                                             , currentDescription.Target);
        }

        #endregion
    }
}
