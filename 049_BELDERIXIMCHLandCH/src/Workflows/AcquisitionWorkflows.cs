/*
 * Registers the acquisition workflows and starts each one on demand. Each public method carries a
 * WorkflowMethodDescription attribute that gives its registration name, caption resource key,
 * icon, sort value and parent node; most hang under the acquisition parent node, while the real
 * estate split and merge hang under "LM CH GENERAL ParentNode". Every method follows the same
 * pattern: it runs the inherited start-condition check and, only when that returns true, builds a
 * workflow object from the shared WorkflowSupport and calls Run on it. The class keeps no state of
 * its own between calls.
 */
using System;
using System.Reflection;

using Autodesk.Map.IM.Collections;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.Windows.TreeView;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    /// <summary>
    /// This workflowplugin provides workflowmethods related to the acquisition node.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    class AcquisitionWorkflows : LandCHWorkflowPlugIn
    {
        #region Constants

        /// <summary>
        /// WorkflowName for the acquisition node.
        /// </summary>
        internal const string WorkflowNameParentNode = "LM CH ACQUISITION ParentNode";
        /// <summary>
        /// These names are the identities the attributes below register the workflows under, and
        /// WorkflowNameParentNode is internal so other classes can attach to the same node;
        /// renaming a string changes which registered workflow the method is bound to.
        /// </summary>
        const string WorkflowNameCreateProperty = "LM CH ACQUISITION CreateProperty";
        const string WorkflowNameCreateLandCover = "LM CH ACQUISITION CreateLandCover";
        const string WorkflowNameCreateSingleObject = "LM CH ACQUISITION CreateSingleObject";
        const string WorkflowNameCreateName = "LM CH ACQUISITION CreateName";
        const string WorkflowNameCreateServitude = "LM CH ACQUISITION CreateServitude";
        const string WorkflowNameCreateLocation = "LM CH ACQUISITION CreateLocation";
        const string WorkflowNameSplitRealEstate = "LM CH ACQUISITION SplitRealEstate";
        const string WorkflowNameMergeRealEstates = "LM CH ACQUISITION MergeRealEstates";
        const string WorkflowNameCreateBuilding = "LM CH ACQUISITION CreateBuilding";
        const string WorkflowNameAddBuildingElement = "LM CH ACQUISITION AddBuildingElement";
        #endregion

        /// <summary>
        /// Workflow to create a new Property.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateProperty, "WorkflowCaptionCreateProperty", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateProperty()
        {
            // Every workflow passes itself, so the location check reads its own attribute; none
            // starts in a maintenance job.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateProperty)))
            {
                // A fresh workflow object is built for each start, so nothing carries over from an
                // earlier run; Run is called at once on the same thread.
                CreateProperty createProperty = new CreateProperty(WorkflowSupport);
                createProperty.Run();
            }
        }

        /// <summary>
        /// Workflow to create a new Land Cover.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateLandCover, "WorkflowCaptionCreateLandCover", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateLandCover()
        {
            // When the check returns false, the method returns without creating the workflow
            // object, so no panel is shown.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateLandCover)))
            {
                // Each create workflow gets the same WorkflowSupport instance held by this
                // plug-in, which is how it reaches the document and the workflow explorer.
                CreateLandCover createLandCover = new CreateLandCover(WorkflowSupport);
                createLandCover.Run();
            }
        }

        /// <summary>
        /// Workflow to create a new Single Object.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateSingleObject, "WorkflowCaptionCreateSingleObject", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateSingleObject()
        {
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateSingleObject)))
            {
                // Same pattern as the other create workflows: guard first, then construct and run.
                CreateSingleObject createSingleObject = new CreateSingleObject(WorkflowSupport);
                createSingleObject.Run();
            }
        }

        /// <summary>
        /// This workflow is registered under the acquisition parent node like the other create
        /// workflows, with caption key "WorkflowCaptionCreateName".
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateName, "WorkflowCaptionCreateName", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateName()
        {
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateName)))
            {
                CreateName createName = new CreateName(WorkflowSupport);
                createName.Run();
            }
        }

        /// <summary>
        /// Workflow to create a new Servitude.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateServitude, "WorkflowCaptionCreateServitude", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateServitude()
        {
            // The delegate passed to the check points at this method itself, so the check reads
            // this method's own attribute.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateServitude)))
            {
                CreateServitude createServitude = new CreateServitude(WorkflowSupport);
                createServitude.Run();
            }
        }

        /// <summary>
        /// Workflow to create a new Location (Physical actuality).
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateLocation, "WorkflowCaptionLocation", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateLocation()
        {
            // The caption key here is "WorkflowCaptionLocation", not a "Create" key, so the
            // resource entry must keep that name.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateLocation)))
            {
                CreateLocation createLocation = new CreateLocation(WorkflowSupport);
                createLocation.Run();
            }
        }

        /// <summary>
        /// Workflow to split a Real Estate.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameSplitRealEstate, "WorkflowCaptionSplitRealEstate", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = "LM CH GENERAL ParentNode", IsSystem = true)]
        public void SplitRealEstate()
        {
            // Registered under the general parent node rather than WorkflowNameParentNode, so it
            // appears outside the acquisition group even though it is declared here.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(SplitRealEstate)))
            {
                // RealEstateSplit is constructed and run only after the start conditions pass,
                // like the create workflows.
                RealEstateSplit createSingleObject = new RealEstateSplit(WorkflowSupport);
                createSingleObject.Run();
            }
        }

        /// <summary>
        /// Workflow to merge Real Estates.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameMergeRealEstates, "WorkflowCaptionMergeRealEstates", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = "LM CH GENERAL ParentNode", IsSystem = true)]
        public void MergeRealEstates()
        {
            // Also placed under the general parent node; it uses the same start conditions as the
            // other workflows in this class.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(MergeRealEstates)))
            {
                // RealEstateMerge receives the shared WorkflowSupport and starts at once through
                // Run.
                RealEstateMerge createSingleObject = new RealEstateMerge(WorkflowSupport);
                createSingleObject.Run();
            }
        }

        /// <summary>
        /// Workflow to create a new Building.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameCreateBuilding, "WorkflowCaptionBuilding", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void CreateBuilding()
        {
            // Uses the caption key "WorkflowCaptionBuilding"; its start rules match those of
            // AddBuildingElement below.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(CreateBuilding)))
            {
                CreateBuilding createBuilding = new CreateBuilding(WorkflowSupport);
                createBuilding.Run();
            }
        }

        /// <summary>
        /// Workflow to add another Building Element.
        /// </summary>
        [WorkflowMethodDescription(WorkflowNameAddBuildingElement, "WorkflowCaptionAddBuilding", "WorkflowNORLAVANGeneral_16.png",
            1L, ParentWorkflowName = WorkflowNameParentNode, IsSystem = true)]
        public void AddBuildingElement()
        {
            // Like the create workflows, it does not start in a maintenance job.
            if (CheckWorkflowStartConditions(true, maintenanceJobForbidden: true, workflowMethod: new GenericDelegate(AddBuildingElement)))
            {
                // AddBuildingElement works on a building the user picks on the map, so it is run
                // with the same WorkflowSupport as the create workflows.
                AddBuildingElement addBuildingElement = new AddBuildingElement(WorkflowSupport);
                addBuildingElement.Run();
            }
        }
    }
}
