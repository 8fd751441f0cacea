/*
 * Registers a set of editing workflows, each of which opens a form in the workflow explorer
 * fly-in. Every public attributed method builds a fresh tree of workflow nodes through a private
 * static builder, then hands that tree and its own name to CreateForm. In each tree a node pairs a
 * feature class or area topology with the relation that links it to its parent node, and a node
 * may carry SQL feature checks. CreateForm keeps one form per workflow name, document name and
 * connection hash in a static dictionary shared by every instance. It resets and reuses a live
 * form and replaces a disposed one.
 */
using System.Collections.Generic;
using BELDERIX.IM.API.ObjectWorkflows.Nodes;
using BELDERIX.IM.API.ObjectWorkflows.Views;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using static Autodesk.Map.IM.Data.Workflow;
using BELDERIX.LM.SG.Kantonskit.Properties;

namespace BELDERIX.LM.SG.Kantonskit
{
    /// <summary>
    /// The public methods are grouped through the ParentWorkflowName value in their
    /// WorkflowMethodDescriptionAttribute, using the six constants below. WorkflowSupport is not
    /// declared in this class; it comes from WorkflowPlugIn and supplies the document, its
    /// connection and the explorer fly-in used by every method.
    /// </summary>
    public class Workflows : WorkflowPlugIn
    {
        /// <summary>
        /// Parent group names used as ParentWorkflowName in the attributes below, each by at least
        /// one method: OW by four methods, BU by five, LC by two, SO by five, AD by five and PI by
        /// one, 22 methods in all.
        /// </summary>
        internal const string WorkflowNameParentNodeOW = "LMCH_OWNERSCHIP";
        internal const string WorkflowNameParentNodeBU = "LMCH_BUILDING";
        internal const string WorkflowNameParentNodeLC = "LMCH_LANDCOVER";
        internal const string WorkflowNameParentNodeSO = "LMCH_SINGELOBJECT";
        internal const string WorkflowNameParentNodeAD = "LMCH_ADMINISTRATIV";
        internal const string WorkflowNameParentNodePI = "LMCH_PIPE";

        /// <summary>
        /// Cache of created forms. It is static, so every instance of this plug-in shares it for as
        /// long as the type is loaded. Keys are built in CreateForm. An entry is removed only when
        /// CreateForm finds its form disposed, so a disposed form stays in the map until the same
        /// workflow is opened again under the same key.
        /// </summary>
        private static Dictionary<string, WorkflowForm> wfForms = new Dictionary<string, WorkflowForm>();

        private WorkflowForm CreateForm(string wfName, WfStructureNode node)
        {
            // Starts true, so that a missing key and a disposed form both end in the creation
            // branch below; only the live-form branch clears it.
            bool createNewWf = true;
            WorkflowForm newForm = null;

            //Every document has his own workflows.
            string wfKey = wfName + "#" + this.WorkflowSupport.Document.Name + "." +
                           this.WorkflowSupport.Document.Connection.GetHashCode();

            // Example of the key built above: wfPlan in a document named Parcels over a connection
            // whose hash code is 42 gives wfPlan#Parcels.42. The same document name over another
            // connection object gives a separate key, as long as the two hash codes differ.
            if (wfForms.ContainsKey(wfKey))
            {
                // A disposed form is not reused: its entry is dropped and createNewWf stays true,
                // so the same key is filled with a new form below. Removing it first also keeps
                // the later Add from throwing, because Dictionary.Add throws when the key is
                // already present.
                if (wfForms[wfKey].IsDisposed)
                {
                    wfForms.Remove(wfKey);
                }
                else
                {
                    newForm = wfForms[wfKey];
                    // The cached form keeps the node tree it was first built with. ResetWorkflow
                    // on its controller is the only step applied to it before it is returned.
                    newForm.WorkflowController.ResetWorkflow();
                    createNewWf = false;
                }
            }

            if (createNewWf)
            {
                // Reached only when the key was absent or its form was disposed. In both cases the
                // key is no longer in the dictionary at this point, so Add cannot collide.
                newForm = new WorkflowForm(this.WorkflowSupport, node);
                wfForms.Add(wfKey, newForm);
            }

            return newForm;
        }

        /// <summary>
        /// Every public workflow method takes the same two steps. It builds the node tree for its
        /// workflow through the matching static builder, then passes the tree and its own name to
        /// CreateForm and shows the returned form in the workflow explorer fly-in. The name passed
        /// to CreateForm is part of the cache key, so two methods sharing a name would share one
        /// form. In all 22 methods that name equals the method name.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chBuilding", "wfBuilding", "WorkflowNORLAVANGeneral_16.png", 3, ParentWorkflowName = WorkflowNameParentNodeBU, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfBuilding()
        {
            WorkflowForm wfForm = CreateForm("wfBuilding", Workflows.GetWfBuildingStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Same building root as wfBuilding, but its builder leaves out the single-object branch
        /// and the house-entrance label check, so only the land-cover side is offered under the
        /// building.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chLCBuilding", "wfLCBuilding", "WorkflowNORLAVANGeneral_16.png", 4, ParentWorkflowName = WorkflowNameParentNodeBU, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfLCBuilding()
        {
            WorkflowForm wfForm = CreateForm("wfLCBuilding", Workflows.GetWfLcBuildingStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }


        /// <summary>
        /// Counterpart of wfLCBuilding: its builder keeps the single-object branch and drops the
        /// land-cover branch under the building.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chSOBuilding", "wfSOBuilding", "WorkflowNORLAVANGeneral_16.png", 5, ParentWorkflowName = WorkflowNameParentNodeBU, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfSOBuilding()
        {
            WorkflowForm wfForm = CreateForm("wfSOBuilding", Workflows.GetWfSoBuildingStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Its tree has no feature checks on any node. It adds a projected-surface branch under the
        /// building that the other building trees lack.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chProjBuilding", "wfProjBuilding", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = WorkflowNameParentNodeBU, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfProjBuilding()
        {
            WorkflowForm wfForm = CreateForm("wfProjBuilding", Workflows.GetWfProjBuildingStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// The integers in the attributes count from 1 within each parent group, with no repeats.
        /// In the LMCH_BUILDING group this method has 1, wfProjBuilding 2, wfBuilding 3,
        /// wfLCBuilding 4 and wfSOBuilding 5, an order that differs from the order the methods are
        /// declared in.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chPlanningPermission", "wfPlanningPermission", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeBU, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfPlanningPermission()
        {
            WorkflowForm wfForm = CreateForm("wfPlanningPermission", Workflows.GetWfPlanningPermissionStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// wfProperty, wfRealEstate and wfDPR all open trees rooted at LM_OW_PROPERTY. They differ
        /// in which children are offered and in whether the real-estate and DPR checks depend on
        /// the property type. Each has its own cache key, so the three are cached as separate
        /// forms.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chProperty", "wfProperty", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeOW, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfProperty()
        {
            WorkflowForm wfForm = CreateForm("wfProperty", Workflows.GetWfPropertyStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chRealEstate", "wfRealEstate", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = WorkflowNameParentNodeOW, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfRealEstate()
        {
            WorkflowForm wfForm = CreateForm("wfRealEstate", Workflows.GetWfRealEstateStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chDPR", "wfDPR", "WorkflowNORLAVANGeneral_16.png", 3, ParentWorkflowName = WorkflowNameParentNodeOW, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfDPR()
        {
            WorkflowForm wfForm = CreateForm("wfDPR", Workflows.GetWfDprStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Opens the boundary-point tree, the smallest one in this file that carries feature
        /// checks.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chBoundaryPoint", "wfBoundaryPoint", "WorkflowNORLAVANGeneral_16.png", 4, ParentWorkflowName = WorkflowNameParentNodeOW, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfBoundaryPoint()
        {
            WorkflowForm wfForm = CreateForm("wfBoundaryPoint", Workflows.GetWfBoundaryPointStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Here the LM_LAND_COVER area topology is the root, with no parent relation. wfBuilding
        /// reaches the same topology as a child of a building.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chLandCover", "wfLandCover", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeLC, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfLandCover()
        {
            WorkflowForm wfForm = CreateForm("wfLandCover", Workflows.GetWfLandCoverStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chLCSinglePoint", "wfLCSinglePoint", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = WorkflowNameParentNodeLC, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfLCSinglePoint()
        {
            WorkflowForm wfForm = CreateForm("wfLCSinglePoint", Workflows.GetWfLcSinglePointStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Opens the full single-object tree. wfSOSurface, wfSOLineElement and wfSOPointElement
        /// below open cut-down trees with the same LM_SO_SINGLE_OBJECT root, each keeping one
        /// element branch.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chSingleObject", "wfSingleObject", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeSO, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfSingleObject()
        {
            WorkflowForm wfForm = CreateForm("wfSingleObject", Workflows.GetWfSingleObjectStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chSOSurface", "wfSOSurface", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = WorkflowNameParentNodeSO, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfSOSurface()
        {
            WorkflowForm wfForm = CreateForm("wfSOSurface", Workflows.GetWfSoSurfaceStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chSOLineElement", "wfSOLineElement", "WorkflowNORLAVANGeneral_16.png", 3, ParentWorkflowName = WorkflowNameParentNodeSO, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfSOLineElement()
        {
            WorkflowForm wfForm = CreateForm("wfSOLineElement", Workflows.GetWfSoLineStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chSOPointElement", "wfSOPointElement", "WorkflowNORLAVANGeneral_16.png", 4, ParentWorkflowName = WorkflowNameParentNodeSO, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfSOPointElement()
        {
            WorkflowForm wfForm = CreateForm("wfSOPointElement", Workflows.GetWfSoPointStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Unlike the other four methods in this group, its tree is rooted at LM_SO_SINGLE_POINT,
        /// not LM_SO_SINGLE_OBJECT.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chSOSinglePoint", "wfSOSinglePoint", "WorkflowNORLAVANGeneral_16.png", 5, ParentWorkflowName = WorkflowNameParentNodeSO, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfSOSinglePoint()
        {
            WorkflowForm wfForm = CreateForm("wfSOSinglePoint", Workflows.GetWfSoSinglePointStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// In the LMCH_ADMINISTRATIV group the numbers are Plan 1, Location 2, LocalName 3,
        /// PlaceName 4 and NamedLocality 5. wfLocation is declared last but carries 2.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chPlan", "wfPlan", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeAD, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfPlan()
        {
            WorkflowForm wfForm = CreateForm("wfPlan", Workflows.GetWfPlanStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Its tree is rooted at an area topology, as in wfLandCover, while wfPlaceName and
        /// wfNamedLocality are rooted at plain feature classes.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chLocalName", "wfLocalName", "WorkflowNORLAVANGeneral_16.png", 3, ParentWorkflowName = WorkflowNameParentNodeAD, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfLocalName()
        {
            WorkflowForm wfForm = CreateForm("wfLocalName", Workflows.GetWfLocalNameStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chPlaceName", "wfPlaceName", "WorkflowNORLAVANGeneral_16.png", 4, ParentWorkflowName = WorkflowNameParentNodeAD, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfPlaceName()
        {
            WorkflowForm wfForm = CreateForm("wfPlaceName", Workflows.GetWfPlaceNameStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chNamedLocality", "wfNamedLocality", "WorkflowNORLAVANGeneral_16.png", 5, ParentWorkflowName = WorkflowNameParentNodeAD, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfNamedLocality()
        {
            WorkflowForm wfForm = CreateForm("wfNamedLocality", Workflows.GetWfNamedLocalityStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        [WorkflowMethodDescriptionAttribute("chLocation", "wfLocation", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = WorkflowNameParentNodeAD, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfLocation()
        {
            WorkflowForm wfForm = CreateForm("wfLocation", Workflows.GetWfLocationStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }

        /// <summary>
        /// Sole member of the LMCH_PIPE group.
        /// </summary>
        [WorkflowMethodDescriptionAttribute("chPipeObject", "wfPipeObject", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodePI, IsSystem = true, Target = ExecutionTarget.All)]
        public void wfPipeObject()
        {
            WorkflowForm wfForm = CreateForm("wfPipeObject", Workflows.GetWfPipeStructure(this.WorkflowSupport));
            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(wfForm);
        }
        /// <summary>
        /// Builds the fullest building tree in this file. LM_BU_BUILDING is the root, with no
        /// relation. Below it are the building text table, house entrances with their texts,
        /// descriptions and names, the insurance link with its texts and insurance record,
        /// land-cover surfaces from the LM_LAND_COVER topology, and single objects with surface,
        /// line and point elements. Each relation here is looked up as child class, child column,
        /// parent class and FID. The builder returns only the root.
        /// </summary>
        private static WfStructureNode GetWfBuildingStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode building = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING"], null);
            building.ShowDlgAfterCreateFeature = true;
            // Each FeatureCheck pairs a message resource with a query that selects the fid only
            // when the feature matched through $id breaks a rule. This check and the next require
            // at least one house-entrance row pointing at the building and a non-null
            // building_number. Example: a building with a number but no lm_bu_house_entrance row
            // whose fid_bu_building equals its fid is returned by this query and not by the next.
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoEntry, "select fid from lm_bu_building bu where not exists (select 1 from lm_bu_house_entrance he where he.fid_bu_building = bu.fid) and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoNumber, "select fid from lm_bu_building bu where bu.building_number is null and bu.fid = $id"));
            // A null id_state is caught here rather than by the two checks after it. In those
            // checks id_state <> 4 evaluates to unknown for null, and SQL treats unknown as not
            // true.
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoStatus, "select fid from lm_bu_building bu where bu.id_state is null and bu.fid = $id"));
            // These two flag a building that has a projected surface, in lm_bu_surface_proj or in
            // lm_pa_surface_proj respectively, while its id_state is anything other than 4.
            // Example: id_state 2 with one lm_pa_surface_proj row whose fid_bu_building is the
            // building's fid trips only the second check. The same building with id_state 4 trips
            // neither.
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckProjBuildingWrongStatusBuilding, "select fid from lm_bu_building bu where exists (select 1 from lm_bu_surface_proj sp where sp.fid_bu_building = bu.fid) and bu.id_state <> 4 and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckProjBuildingWrongStatusApplication, "select fid from lm_bu_building bu where exists (select 1 from lm_pa_surface_proj sp where sp.fid_bu_building = bu.fid) and bu.id_state <> 4 and bu.fid = $id"));

            // Text rows link to the building through FID_PARENT. Every _TBL and _TBL_L node in
            // this file uses FID_PARENT, each pointing at the node it is added under.
            WfFClassNode ndASTTextRota = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILDING_TBL", "FID_PARENT", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndASTTextRota);

            WfFClassNode houseEntrance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            houseEntrance.DigitizeMultipleFeatures = true;
            houseEntrance.ShowDlgAfterCreateFeature = true;
            // Flags an entrance that lacks an lm_bu_house_entrance_tbl row with fid_parent equal
            // to its fid and label_def_id 1316. An entrance whose text rows all carry other label
            // definitions is still returned. Of the four building builders, only this one attaches
            // the check.
            houseEntrance.FeatureChecks.Add(new FeatureCheck(Resources.FCheckHEWithoutLabel, "select fid from lm_bu_house_entrance p where not exists(select 1 from lm_bu_house_entrance_tbl l where l.fid_parent=p.fid and l.label_def_id=1316) and p.fid=$id"));
            building.Nodes.Add(houseEntrance);

            WfFClassNode ndASTHasta = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE_TBL", "FID_PARENT", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndASTHasta);

            // Description and name hang off the entrance through FID_BU_HOUSE_ENTRANCE, whereas
            // the entrance text table above uses FID_PARENT.
            WfFClassNode ndHouseNFlecha = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_DESCRIPTION"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_DESCRIPTION", "FID_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndHouseNFlecha);

            WfFClassNode ndHouseNFletra = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME", "FID_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndHouseNFletra);

            // The name branch runs three levels below the entrance: the name, its text table, and
            // the _L table keyed to that text table's FID rather than to the name.
            WfFClassNode ndTexto = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME_TBL", "FID_PARENT", "LM_BU_HOUSE_NAME", "FID"]);
            ndHouseNFletra.Nodes.Add(ndTexto);

            WfFClassNode ndTextoRota = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL_L"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME_TBL_L", "FID_PARENT", "LM_BU_HOUSE_NAME_TBL", "FID"]);
            ndTexto.Nodes.Add(ndTextoRota);

            // LM_BU_BUILD_BUILD_INSUR sits between building and insurance. This node holds rows
            // whose FID_BU_BUILDING points at the building, and its children are the link's text
            // table and the insurance record it refers to.
            WfFClassNode ndOwningBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndOwningBuilding);

            WfFClassNode ndTextoInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSURANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSURANCE_TBL", "FID_PARENT", "LM_BU_BUILD_BUILD_INSUR", "FID"]);
            ndOwningBuilding.Nodes.Add(ndTextoInsurance);

            WfFClassNode ndTextoRotaInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSUR_TBL_L"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSUR_TBL_L", "FID_PARENT", "LM_BU_BUILD_INSURANCE_TBL", "FID"]);
            ndTextoInsurance.Nodes.Add(ndTextoRotaInsurance);

            // This relation is the link table's FID_BU_BUILDING_INSURANCE against
            // LM_BU_BUILDING_INSURANCE.FID. So here the tree parent, the link row, holds the key
            // and the child is the referenced side, the reverse of every other parent-child pair
            // in this tree.
            WfFClassNode insOelBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING_INSURANCE", "LM_BU_BUILDING_INSURANCE", "FID"]);
            insOelBuilding.ShowDlgAfterCreateFeature = true;
            ndOwningBuilding.Nodes.Add(insOelBuilding);

            // The cast throws InvalidCastException if the connection returns a topology of another
            // kind under LM_LAND_COVER. The node is built from the topology, yet its relation is
            // on LM_LC_SURFACE, whose FID_BU_BUILDING ties a surface to this building.
            AreaTopology coverCategoryBuilding = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_LAND_COVER"];
            WfAreaTopoNode buildingCentroid =
                new WfAreaTopoNode(workflowsupport.Document, coverCategoryBuilding, workflowsupport.Document.Connection.Relations["LM_LC_SURFACE", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            buildingCentroid.ShowDlgAfterCreateFeature = true;
            buildingCentroid.DigitizeMultipleTopoLineFeatues = true;
            // The union covers two ways to fail. The first branch joins the surface to
            // lm_lc_category_tbd and returns it when short_value is not 'B' or is null; the second
            // returns it when id_lc_type itself is null, a case the join would drop. Example: a
            // null id_lc_type hits only the second branch, a 'B' category passes both, and an
            // id_lc_type with no matching tbd row is returned by neither.
            buildingCentroid.FeatureChecks.Add(new FeatureCheck(Resources.FCheckLandcoverCentroidType, "select fid from lm_lc_surface s, lm_lc_category_tbd tbd where s.id_lc_type = tbd.id and (tbd.short_value <> 'B' or tbd.short_value is null) and s.fid = $id union all select fid from lm_lc_surface s where s.id_lc_type is null and s.fid = $id"));
            building.Nodes.Add(buildingCentroid);
           
            // Object names and their text table hang off the land-cover surface through
            // FID_LC_SURFACE, not off the building.
            WfFClassNode lcOelCentroidBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NAME", "FID_LC_SURFACE", "LM_LC_SURFACE", "FID"]);
            buildingCentroid.Nodes.Add(lcOelCentroidBuilding);

            WfFClassNode lcOelTextCentroidBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NAME_TBL", "FID_PARENT", "LM_LC_OBJECT_NAME", "FID"]);
            lcOelCentroidBuilding.Nodes.Add(lcOelTextCentroidBuilding);

            WfFClassNode soBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], workflowsupport.Document.Connection.Relations["LM_SO_SINGLE_OBJECT", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            soBuilding.ShowDlgAfterCreateFeature = true;
            // Flags a single object with id_type 3 that has no lm_so_surface_element row pointing
            // at it. Any other id_type, or a null one, never matches because of the id_type = 3
            // test. Example: id_type 3 with zero surface elements is returned, and adding one
            // element row clears it.
            soBuilding.FeatureChecks.Add(new FeatureCheck(Resources.FCheckUndergroundBildingNoArea, "select fid from lm_so_single_object so where so.id_type = 3 and not exists (select 1 from lm_so_surface_element se where se.fid_so_single_object = so.fid) and so.fid = $id"));
            building.Nodes.Add(soBuilding);

            // Surface elements use WfCompoundNode. Line and point elements use WfFClassNode with
            // DigitizeMultipleFeatures set, and the compound node is not given that flag.
            WfCompoundNode soSurface = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_SURFACE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            soBuilding.Nodes.Add(soSurface);

            WfFClassNode linielementSOelement = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_LINE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_LINE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            linielementSOelement.DigitizeMultipleFeatures = true;
            soBuilding.Nodes.Add(linielementSOelement);

            WfFClassNode pointElementSO = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_POINT_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_POINT_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            pointElementSO.DigitizeMultipleFeatures = true;
            soBuilding.Nodes.Add(pointElementSO);

            // The root is returned as WfStructureNode; every other node is reachable only through
            // the Nodes collections.
            return building;
        }

        /// <summary>
        /// Same root checks, text, entrance, insurance and land-cover branches as
        /// GetWfBuildingStructure, without the single-object branch and without the house-entrance
        /// label check. Here the object-name node reuses the variable name
        /// lcOelTextCentroidBuilding and its text table is lcOelText. Only the class and relation
        /// passed decide what each node holds.
        /// </summary>
        private static WfStructureNode GetWfLcBuildingStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode building = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING"], null);
            building.ShowDlgAfterCreateFeature = true;
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoEntry, "select fid from lm_bu_building bu where not exists (select 1 from lm_bu_house_entrance he where he.fid_bu_building = bu.fid) and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoNumber, "select fid from lm_bu_building bu where bu.building_number is null and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoStatus, "select fid from lm_bu_building bu where bu.id_state is null and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckProjBuildingWrongStatusBuilding, "select fid from lm_bu_building bu where exists (select 1 from lm_bu_surface_proj sp where sp.fid_bu_building = bu.fid) and bu.id_state <> 4 and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckProjBuildingWrongStatusApplication, "select fid from lm_bu_building bu where exists (select 1 from lm_pa_surface_proj sp where sp.fid_bu_building = bu.fid) and bu.id_state <> 4 and bu.fid = $id"));

            WfFClassNode ndASTTextRota = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILDING_TBL", "FID_PARENT", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndASTTextRota);

            WfFClassNode houseEntrance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            houseEntrance.DigitizeMultipleFeatures = true;
            houseEntrance.ShowDlgAfterCreateFeature = true;
            building.Nodes.Add(houseEntrance);

            // The description node is added before the entrance text table, the reverse of
            // GetWfBuildingStructure. Apart from the missing check, this child order is the only
            // difference between the two entrance branches.
            WfFClassNode ndHouseNFlecha = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_DESCRIPTION"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_DESCRIPTION", "FID_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndHouseNFlecha);

            WfFClassNode ndASTHasta = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE_TBL", "FID_PARENT", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndASTHasta);

            WfFClassNode ndHouseNFletra = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME", "FID_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndHouseNFletra);

            WfFClassNode ndTexto = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME_TBL", "FID_PARENT", "LM_BU_HOUSE_NAME", "FID"]);
            ndHouseNFletra.Nodes.Add(ndTexto);

            WfFClassNode ndTextoRota = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL_L"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME_TBL_L", "FID_PARENT", "LM_BU_HOUSE_NAME_TBL", "FID"]);
            ndTexto.Nodes.Add(ndTextoRota);

            WfFClassNode ndOwningBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndOwningBuilding);

            WfFClassNode ndTextoInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSURANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSURANCE_TBL", "FID_PARENT", "LM_BU_BUILD_BUILD_INSUR", "FID"]);
            ndOwningBuilding.Nodes.Add(ndTextoInsurance);

            WfFClassNode ndTextoRotaInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSUR_TBL_L"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSUR_TBL_L", "FID_PARENT", "LM_BU_BUILD_INSURANCE_TBL", "FID"]);
            ndTextoInsurance.Nodes.Add(ndTextoRotaInsurance);

            WfFClassNode insOelBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING_INSURANCE", "LM_BU_BUILDING_INSURANCE", "FID"]);
            insOelBuilding.ShowDlgAfterCreateFeature = true;
            ndOwningBuilding.Nodes.Add(insOelBuilding);

            AreaTopology coverCategoryBuilding = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_LAND_COVER"];
            WfAreaTopoNode buildingCentroid =
                new WfAreaTopoNode(workflowsupport.Document, coverCategoryBuilding, workflowsupport.Document.Connection.Relations["LM_LC_SURFACE", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            buildingCentroid.ShowDlgAfterCreateFeature = true;
            buildingCentroid.DigitizeMultipleTopoLineFeatues = true;
            buildingCentroid.FeatureChecks.Add(new FeatureCheck(Resources.FCheckLandcoverCentroidType, "select fid from lm_lc_surface s, lm_lc_category_tbd tbd where s.id_lc_type = tbd.id and (tbd.short_value <> 'B' or tbd.short_value is null) and s.fid = $id union all select fid from lm_lc_surface s where s.id_lc_type is null and s.fid = $id"));
            building.Nodes.Add(buildingCentroid);

            WfFClassNode lcOelTextCentroidBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NAME", "FID_LC_SURFACE", "LM_LC_SURFACE", "FID"]);
            buildingCentroid.Nodes.Add(lcOelTextCentroidBuilding);

            WfFClassNode lcOelText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NAME_TBL", "FID_PARENT", "LM_LC_OBJECT_NAME", "FID"]);
            lcOelTextCentroidBuilding.Nodes.Add(lcOelText);

            return building;
        }

        /// <summary>
        /// Building tree with the single-object branch but no land-cover branch. Its root checks
        /// and its text, entrance and insurance branches match GetWfLcBuildingStructure node for
        /// node, including the description-first order under the entrance.
        /// </summary>
        private static WfStructureNode GetWfSoBuildingStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode building = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING"], null);
            building.ShowDlgAfterCreateFeature = true;
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoEntry, "select fid from lm_bu_building bu where not exists (select 1 from lm_bu_house_entrance he where he.fid_bu_building = bu.fid) and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoNumber, "select fid from lm_bu_building bu where bu.building_number is null and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingNoStatus, "select fid from lm_bu_building bu where bu.id_state is null and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckProjBuildingWrongStatusBuilding, "select fid from lm_bu_building bu where exists (select 1 from lm_bu_surface_proj sp where sp.fid_bu_building = bu.fid) and bu.id_state <> 4 and bu.fid = $id"));
            building.FeatureChecks.Add(new FeatureCheck(Resources.FCheckProjBuildingWrongStatusApplication, "select fid from lm_bu_building bu where exists (select 1 from lm_pa_surface_proj sp where sp.fid_bu_building = bu.fid) and bu.id_state <> 4 and bu.fid = $id"));

            WfFClassNode ndASTTextRota = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILDING_TBL", "FID_PARENT", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndASTTextRota);

            WfFClassNode houseEntrance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            houseEntrance.DigitizeMultipleFeatures = true;
            houseEntrance.ShowDlgAfterCreateFeature = true;
            building.Nodes.Add(houseEntrance);

            WfFClassNode ndHouseNFlecha = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_DESCRIPTION"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_DESCRIPTION", "FID_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndHouseNFlecha);

            WfFClassNode ndASTHasta = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE_TBL", "FID_PARENT", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndASTHasta);

            WfFClassNode ndHouseNFletra = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME", "FID_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ndHouseNFletra);

            WfFClassNode ndTexto = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME_TBL", "FID_PARENT", "LM_BU_HOUSE_NAME", "FID"]);
            ndHouseNFletra.Nodes.Add(ndTexto);

            WfFClassNode ndTextoRota = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL_L"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_NAME_TBL_L", "FID_PARENT", "LM_BU_HOUSE_NAME_TBL", "FID"]);
            ndTexto.Nodes.Add(ndTextoRota);

            WfFClassNode ndOwningBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndOwningBuilding);

            WfFClassNode ndTextoInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSURANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSURANCE_TBL", "FID_PARENT", "LM_BU_BUILD_BUILD_INSUR", "FID"]);
            ndOwningBuilding.Nodes.Add(ndTextoInsurance);

            WfFClassNode ndTextoRotaInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSUR_TBL_L"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSUR_TBL_L", "FID_PARENT", "LM_BU_BUILD_INSURANCE_TBL", "FID"]);
            ndTextoInsurance.Nodes.Add(ndTextoRotaInsurance);

            WfFClassNode insOelBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING_INSURANCE", "LM_BU_BUILDING_INSURANCE", "FID"]);
            insOelBuilding.ShowDlgAfterCreateFeature = true;
            ndOwningBuilding.Nodes.Add(insOelBuilding);

            // The single-object branch, with its id_type 3 surface check and three element nodes,
            // is the same as in GetWfBuildingStructure.
            WfFClassNode soBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], workflowsupport.Document.Connection.Relations["LM_SO_SINGLE_OBJECT", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            soBuilding.ShowDlgAfterCreateFeature = true;
            soBuilding.FeatureChecks.Add(new FeatureCheck(Resources.FCheckUndergroundBildingNoArea, "select fid from lm_so_single_object so where so.id_type = 3 and not exists (select 1 from lm_so_surface_element se where se.fid_so_single_object = so.fid) and so.fid = $id"));
            building.Nodes.Add(soBuilding);

            WfCompoundNode soSurface = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_SURFACE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            soBuilding.Nodes.Add(soSurface);

            WfFClassNode linielementSOelement = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_LINE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_LINE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            linielementSOelement.DigitizeMultipleFeatures = true;
            soBuilding.Nodes.Add(linielementSOelement);

            WfFClassNode pointElementSO = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_POINT_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_POINT_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            pointElementSO.DigitizeMultipleFeatures = true;
            soBuilding.Nodes.Add(pointElementSO);

            return building;
        }

        /// <summary>
        /// Builds the projected-building tree. No node here carries a feature check. Under the
        /// building it has a compound LM_PA_SURFACE_PROJ child linked through FID_BU_BUILDING, with
        /// object number, object name and symbol below it. It also has a house-entrance branch with
        /// only its text table, and an insurance link with its text table but no _L table. The root
        /// checks in the other building trees query lm_pa_surface_proj, the rows this branch
        /// relates to the building.
        /// </summary>
        private static WfStructureNode GetWfProjBuildingStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode building = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING"], null);
            building.ShowDlgAfterCreateFeature = true;

            WfFClassNode ndASTText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILDING_TBL", "FID_PARENT", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndASTText);

            WfCompoundNode surfaceProjBui = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_SURFACE_PROJ"], workflowsupport.Document.Connection.Relations["LM_PA_SURFACE_PROJ", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(surfaceProjBui);

            // Object number and object name under the projected surface each get the dialog flag
            // and their own FID_PARENT text table. The symbol node gets neither.
            WfFClassNode objOelProjBui = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_OBJECT_NUMBER_PROJ"], workflowsupport.Document.Connection.Relations["LM_PA_OBJECT_NUMBER_PROJ", "FID_PA_SURFACE_PROJ", "LM_PA_SURFACE_PROJ", "FID"]);
            objOelProjBui.ShowDlgAfterCreateFeature = true;
            surfaceProjBui.Nodes.Add(objOelProjBui);

            WfFClassNode objTextProjBui = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_OBJ_NUMBER_PROJ_TBL"], workflowsupport.Document.Connection.Relations["LM_PA_OBJ_NUMBER_PROJ_TBL", "FID_PARENT", "LM_PA_OBJECT_NUMBER_PROJ", "FID"]);
            objOelProjBui.Nodes.Add(objTextProjBui);

            WfFClassNode objNOelProjBui = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_OBJECT_NAME_PROJ"], workflowsupport.Document.Connection.Relations["LM_PA_OBJECT_NAME_PROJ", "FID_PA_SURFACE_PROJ", "LM_PA_SURFACE_PROJ", "FID"]);
            objNOelProjBui.ShowDlgAfterCreateFeature = true;
            surfaceProjBui.Nodes.Add(objNOelProjBui);

            WfFClassNode objTextNProjBui = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_OBJ_NAME_PROJ_TBL"], workflowsupport.Document.Connection.Relations["LM_PA_OBJ_NAME_PROJ_TBL", "FID_PARENT", "LM_PA_OBJECT_NAME_PROJ", "FID"]);
            objNOelProjBui.Nodes.Add(objTextNProjBui);

            WfFClassNode symbolProjBui = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_SYMBOL_PROJ"], workflowsupport.Document.Connection.Relations["LM_PA_SYMBOL_PROJ", "FID_PA_SURFACE_PROJ", "LM_PA_SURFACE_PROJ", "FID"]);
            surfaceProjBui.Nodes.Add(symbolProjBui);

            WfFClassNode houseEntrance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            houseEntrance.ShowDlgAfterCreateFeature = true;
            houseEntrance.DigitizeMultipleFeatures = true;
            building.Nodes.Add(houseEntrance);

            WfFClassNode ASTTextHasta = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_HOUSE_ENTRANCE_TBL", "FID_PARENT", "LM_BU_HOUSE_ENTRANCE", "FID"]);
            houseEntrance.Nodes.Add(ASTTextHasta);

            // The insurance link keeps its text table and insurance record, but the _L table that
            // GetWfBuildingStructure hangs under the text table is not added.
            WfFClassNode ndOwningBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING", "LM_BU_BUILDING", "FID"]);
            building.Nodes.Add(ndOwningBuilding);

            WfFClassNode ndTextoInsurance = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILD_INSURANCE_TBL"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_INSURANCE_TBL", "FID_PARENT", "LM_BU_BUILD_BUILD_INSUR", "FID"]);
            ndOwningBuilding.Nodes.Add(ndTextoInsurance);

            WfFClassNode insOelBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"], workflowsupport.Document.Connection.Relations["LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING_INSURANCE", "LM_BU_BUILDING_INSURANCE", "FID"]);
            insOelBuilding.ShowDlgAfterCreateFeature = true;
            ndOwningBuilding.Nodes.Add(insOelBuilding);

            return building;
        }

        /// <summary>
        /// Permission root with one stakeout child. Lines, points and surfaces sit one level lower,
        /// under the stakeout, through FID_PA_STAKEOUT. No node in this tree carries a feature
        /// check.
        /// </summary>
        private static WfStructureNode GetWfPlanningPermissionStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode permission = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_PLANNING_PERMISSION"], null);
            permission.ShowDlgAfterCreateFeature = true;

            WfFClassNode stakeout = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_STAKEOUT"], workflowsupport.Document.Connection.Relations["LM_PA_STAKEOUT", "FID_PA_PLANNING_PERMISSION", "LM_PA_PLANNING_PERMISSION", "FID"]);
            permission.Nodes.Add(stakeout);

            // All three stakeout geometry nodes set DigitizeMultipleFeatures. Only the line node
            // also sets ShowDlgAfterCreateFeature, and the stakeout node sets neither.
            WfFClassNode line = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_STAKEOUT_LINE"], workflowsupport.Document.Connection.Relations["LM_PA_STAKEOUT_LINE", "FID_PA_STAKEOUT", "LM_PA_STAKEOUT", "FID"]);
            line.DigitizeMultipleFeatures = true;
            line.ShowDlgAfterCreateFeature = true;
            stakeout.Nodes.Add(line);

            WfFClassNode point = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_STAKEOUT_POINT"], workflowsupport.Document.Connection.Relations["LM_PA_STAKEOUT_POINT", "FID_PA_STAKEOUT", "LM_PA_STAKEOUT", "FID"]);
            point.DigitizeMultipleFeatures = true;
            stakeout.Nodes.Add(point);

            WfFClassNode surface = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PA_STAKEOUT_SURFACE"], workflowsupport.Document.Connection.Relations["LM_PA_STAKEOUT_SURFACE", "FID_PA_STAKEOUT", "LM_PA_STAKEOUT", "FID"]);
            surface.DigitizeMultipleFeatures = true;
            stakeout.Nodes.Add(surface);

            return permission;
        }

        /// <summary>
        /// Property tree offering the text table with its _L child, real-estate surfaces from the
        /// LM_REAL_ESTATE topology, and DPR rows. It carries nine checks, the most in this file.
        /// Its type rules tie real estate to ID_PROPERTY_TYPE 2 and DPR to 3, 4 or 5.
        /// </summary>
        private static WfStructureNode GetWfPropertyStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode property = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY"], null);
            property.ShowDlgAfterCreateFeature = true;
            // The first two checks require the linked record that the property's type calls for:
            // type 2 must have an lm_ow_real_estate row, and types 3, 4 and 5 must have an
            // lm_ow_dpr row. A property with a type outside 2 to 5, or a null type, matches
            // neither query.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckREWithoutCentroid, "select fid from lm_ow_property p where ID_PROPERTY_TYPE = 2 and not exists(select 1 from lm_ow_real_estate re where re.fid_ow_property=p.fid) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckDPRWithoutSurface, "select fid from lm_ow_property p where ID_PROPERTY_TYPE in (3,4,5) and not exists(select 1 from lm_ow_dpr dpr where dpr.fid_ow_property=p.fid) and p.fid=$id"));
            // FID_IDENTND and ID_PROPERTY_TYPE must be filled in; these two are plain null tests
            // on the property row.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutNBIdent, "select fid from lm_ow_property p where FID_IDENTND is null and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutType, "select fid from lm_ow_property p where ID_PROPERTY_TYPE is null and p.fid=$id"));
            // The reverse of the first check: a property with a real-estate row is flagged when
            // its type is anything but 2. Example: a type 3 property with one real estate and no
            // DPR trips this check and FCheckDPRWithoutSurface. A null type with a real estate
            // trips this check and FCheckPropWithoutType.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropREWithWrongType, "select fid from lm_ow_property p where (ID_PROPERTY_TYPE <> 2 or ID_PROPERTY_TYPE is null) and exists(select 1 from lm_ow_real_estate re where re.fid_ow_property=p.fid) and p.fid=$id"));
            // Flags a property that has a DPR linked to it while its type is not 3, 4 or 5, or
            // while its type is null.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropDPRWithWrongType, "select fid from lm_ow_property p where (ID_PROPERTY_TYPE not in (3,4,5) or ID_PROPERTY_TYPE is null) and exists(select 1 from lm_ow_dpr dpr where dpr.fid_ow_property=p.fid) and p.fid=$id"));
            // Three label rows are required in lm_ow_property_tbl with fid_parent equal to the
            // property, one for each label_def_id 1254, 1255 and 1256. A property missing one of
            // them trips the matching check; one missing all three trips all three. The same three
            // checks recur in the real-estate and DPR trees.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabel, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1254) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabelUP2, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1255) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabelUP5, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1256) and p.fid=$id"));

            WfFClassNode ndArea = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY_TBL"], workflowsupport.Document.Connection.Relations["LM_OW_PROPERTY_TBL", "FID_PARENT", "LM_OW_PROPERTY", "FID"]);
            property.Nodes.Add(ndArea);

            WfFClassNode ndTextLine = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROP_TBL_L"], workflowsupport.Document.Connection.Relations["LM_OW_PROP_TBL_L", "FID_PARENT", "LM_OW_PROPERTY_TBL", "FID"]);
            ndArea.Nodes.Add(ndTextLine);

            // The real-estate node is built from the LM_REAL_ESTATE area topology but related
            // through LM_OW_REAL_ESTATE.FID_OW_PROPERTY, the column the real-estate checks above
            // query. It sets DigitizeMultipleTopoLineFeatues but, unlike the land-cover node in
            // the building tree, not ShowDlgAfterCreateFeature.
            AreaTopology nmRealEstateCategory = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_REAL_ESTATE"];
            WfAreaTopoNode property_RE_Centroid = new WfAreaTopoNode(workflowsupport.Document, nmRealEstateCategory, workflowsupport.Document.Connection.Relations["LM_OW_REAL_ESTATE", "FID_OW_PROPERTY", "LM_OW_PROPERTY", "FID"]);
            property_RE_Centroid.DigitizeMultipleTopoLineFeatues = true;
            property.Nodes.Add(property_RE_Centroid);

            // DPR rows form a compound node linked through FID_OW_PROPERTY, the column the DPR
            // checks above query.
            WfCompoundNode dpr = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_DPR"], workflowsupport.Document.Connection.Relations["LM_OW_DPR", "FID_OW_PROPERTY", "LM_OW_PROPERTY", "FID"]);
            property.Nodes.Add(dpr);

            return property;
        }

        /// <summary>
        /// Property tree without the DPR branch and without its checks. The real-estate check here
        /// drops the type filter, so every property opened in this workflow must have a real-estate
        /// row whatever its type.
        /// </summary>
        private static WfStructureNode GetWfRealEstateStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode property = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY"], null);
            property.ShowDlgAfterCreateFeature = true;
            // Example: a type 4 property with a DPR but no real estate is flagged here, while in
            // wfProperty the same property passes both linked-record checks.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropREWithoutCentroid, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_real_estate re where re.fid_ow_property=p.fid) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutNBIdent, "select fid from lm_ow_property p where FID_IDENTND is null and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutType, "select fid from lm_ow_property p where ID_PROPERTY_TYPE is null and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropREWithWrongType, "select fid from lm_ow_property p where (ID_PROPERTY_TYPE <> 2 or ID_PROPERTY_TYPE is null) and exists(select 1 from lm_ow_real_estate re where re.fid_ow_property=p.fid) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabel, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1254) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabelUP2, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1255) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabelUP5, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1256) and p.fid=$id"));

            WfFClassNode ndArea = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY_TBL"], workflowsupport.Document.Connection.Relations["LM_OW_PROPERTY_TBL", "FID_PARENT", "LM_OW_PROPERTY", "FID"]);
            property.Nodes.Add(ndArea);

            WfFClassNode ndTextLine = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROP_TBL_L"], workflowsupport.Document.Connection.Relations["LM_OW_PROP_TBL_L", "FID_PARENT", "LM_OW_PROPERTY_TBL", "FID"]);
            ndArea.Nodes.Add(ndTextLine);

            AreaTopology nmRealEstateCategory = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_REAL_ESTATE"];
            WfAreaTopoNode property_RE_Centroid = new WfAreaTopoNode(workflowsupport.Document, nmRealEstateCategory, workflowsupport.Document.Connection.Relations["LM_OW_REAL_ESTATE", "FID_OW_PROPERTY", "LM_OW_PROPERTY", "FID"]);
            property_RE_Centroid.DigitizeMultipleTopoLineFeatues = true;
            property.Nodes.Add(property_RE_Centroid);
            return property;
        }

        /// <summary>
        /// Mirror of GetWfRealEstateStructure for DPR: the text branch plus a compound LM_OW_DPR
        /// node, with no real-estate node and no real-estate checks.
        /// </summary>
        private static WfStructureNode GetWfDprStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode property = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY"], null);
            property.ShowDlgAfterCreateFeature = true;
            // No type filter here: any property without an lm_ow_dpr row is flagged, even a type 2
            // property with a real estate. The wrong-type check further down then catches a DPR on
            // a property whose type is outside 3, 4 and 5, or null.
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropDPRWithoutSurface, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_dpr dpr where dpr.fid_ow_property=p.fid) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutNBIdent, "select fid from lm_ow_property p where FID_IDENTND is null and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutType, "select fid from lm_ow_property p where ID_PROPERTY_TYPE is null and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropDPRWithWrongType, "select fid from lm_ow_property p where (ID_PROPERTY_TYPE not in (3,4,5) or ID_PROPERTY_TYPE is null) and exists(select 1 from lm_ow_dpr dpr where dpr.fid_ow_property=p.fid) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabel, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1254) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabelUP2, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1255) and p.fid=$id"));
            property.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPropWithoutLabelUP5, "select fid from lm_ow_property p where not exists(select 1 from lm_ow_property_tbl l where l.fid_parent=p.fid and l.label_def_id=1256) and p.fid=$id"));

            WfFClassNode ndArea = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY_TBL"], workflowsupport.Document.Connection.Relations["LM_OW_PROPERTY_TBL", "FID_PARENT", "LM_OW_PROPERTY", "FID"]);
            property.Nodes.Add(ndArea);

            WfFClassNode ndTextLine = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROP_TBL_L"], workflowsupport.Document.Connection.Relations["LM_OW_PROP_TBL_L", "FID_PARENT", "LM_OW_PROPERTY_TBL", "FID"]);
            ndArea.Nodes.Add(ndTextLine);

            WfCompoundNode dpr = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_DPR"], workflowsupport.Document.Connection.Relations["LM_OW_DPR", "FID_OW_PROPERTY", "LM_OW_PROPERTY", "FID"]);
            property.Nodes.Add(dpr);

            return property;
        }

        /// <summary>
        /// The boundary point with its text table and two null tests, one on id_pointtype and one
        /// on id_point_mark. A point missing both values is returned by both queries.
        /// </summary>
        private static WfStructureNode GetWfBoundaryPointStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode boundarypoint = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_BOUNDARYPOINT"], null);
            boundarypoint.ShowDlgAfterCreateFeature = true;
            boundarypoint.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBoundaryPointWithoutType, "select fid from lm_ow_boundarypoint p where id_pointtype is null and p.fid=$id"));
            boundarypoint.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBoundaryPointWithoutPointMark, "select fid from lm_ow_boundarypoint p where id_point_mark is null and p.fid=$id"));

            WfFClassNode ndText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_OW_BOUNDARYPOINT_TBL"], workflowsupport.Document.Connection.Relations["LM_OW_BOUNDARYPOINT_TBL", "FID_PARENT", "LM_OW_BOUNDARYPOINT", "FID"]);
            boundarypoint.Nodes.Add(ndText);

            return boundarypoint;
        }

        /// <summary>
        /// Rooted at the LM_LAND_COVER area topology with no parent relation, so surfaces are
        /// edited here on their own. In the building trees the same topology appears as a child
        /// related through FID_BU_BUILDING.
        /// </summary>
        private static WfStructureNode GetWfLandCoverStructure(WorkflowSupport workflowsupport)
        {
            AreaTopology lcCategory = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_LAND_COVER"];
            WfAreaTopoNode landCover = new WfAreaTopoNode(workflowsupport.Document, lcCategory, null);
            landCover.FeatureChecks.Add(new FeatureCheck(Resources.FCheckLCWithoutType, "select fid from lm_lc_surface p where id_lc_type is null and p.fid=$id"));
            // Counterpart of the building tree's land-cover check: here a surface whose category
            // short_value is 'B' must have fid_bu_building set. Example: short_value 'B' with a
            // null fid_bu_building is returned. The same surface linked to a building, or any
            // surface of another category, is not. A surface with a null id_lc_type drops out of
            // this join and is caught only by the check above.
            landCover.FeatureChecks.Add(new FeatureCheck(Resources.FCheckBuildingCentroidWithoutBuilding, "select fid from lm_lc_surface s, lm_lc_category_tbd tbd where s.id_lc_type = tbd.id and tbd.short_value = 'B' and fid_bu_building is null and s.fid = $id"));
            landCover.DigitizeMultipleTopoLineFeatues = true;
            landCover.ShowDlgAfterCreateFeature = true;

            // Object name and object number each get the dialog flag and a FID_PARENT text table,
            // and the symbol node is a bare child. Here lcOelTextCentroidBuilding is the
            // LM_LC_OBJECT_NAME node itself.
            WfFClassNode lcOelTextCentroidBuilding = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NAME", "FID_LC_SURFACE", "LM_LC_SURFACE", "FID"]);
            lcOelTextCentroidBuilding.ShowDlgAfterCreateFeature = true;
            landCover.Nodes.Add(lcOelTextCentroidBuilding);

            WfFClassNode lcOelText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NAME_TBL", "FID_PARENT", "LM_LC_OBJECT_NAME", "FID"]);
            lcOelTextCentroidBuilding.Nodes.Add(lcOelText);

            WfFClassNode lcObjectNumber = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NUMBER"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NUMBER", "FID_LC_SURFACE", "LM_LC_SURFACE", "FID"]);
            lcObjectNumber.ShowDlgAfterCreateFeature = true;
            landCover.Nodes.Add(lcObjectNumber);

            WfFClassNode lcObjectNumberText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_OBJECT_NUMBER_TBL"], workflowsupport.Document.Connection.Relations["LM_LC_OBJECT_NUMBER_TBL", "FID_PARENT", "LM_LC_OBJECT_NUMBER", "FID"]);
            lcObjectNumber.Nodes.Add(lcObjectNumberText);

            WfFClassNode lcSymbol = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_SYMBOL"], workflowsupport.Document.Connection.Relations["LM_LC_SYMBOL", "FID_LC_SURFACE", "LM_LC_SURFACE", "FID"]);
            landCover.Nodes.Add(lcSymbol);

            return landCover;
        }

        /// <summary>
        /// The single point and its text table, with no checks and no multiple-digitising flag on
        /// either node.
        /// </summary>
        private static WfStructureNode GetWfLcSinglePointStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode lcSinglePoint = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_SINGLE_POINT"], null);
            lcSinglePoint.ShowDlgAfterCreateFeature = true;

            WfFClassNode lcSinglePointText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LC_SINGLE_POINT_TBL"], workflowsupport.Document.Connection.Relations["LM_LC_SINGLE_POINT_TBL", "FID_PARENT", "LM_LC_SINGLE_POINT", "FID"]);
            lcSinglePoint.Nodes.Add(lcSinglePointText);
            return lcSinglePoint;
        }

        /// <summary>
        /// Full single-object tree: surface, line and point elements, object name and object number
        /// each with a text table, and a symbol. Unlike the single-object branch in the building
        /// tree, no element node here sets DigitizeMultipleFeatures, and the id_type 3 surface
        /// check is replaced by a plain null test on id_type.
        /// </summary>
        private static WfStructureNode GetWfSingleObjectStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode so = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], null);
            so.ShowDlgAfterCreateFeature = true;
            // Example: a single object with a null id_type is returned. Any filled id_type passes,
            // including 3 with no surface element.
            so.FeatureChecks.Add(new FeatureCheck(Resources.FCheckSOWithoutType, "select fid from lm_so_single_object p where id_type is null and p.fid=$id"));
            WfCompoundNode surface = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_SURFACE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            so.Nodes.Add(surface);

            WfFClassNode line = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_LINE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_LINE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            so.Nodes.Add(line);

            WfFClassNode point = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_POINT_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_POINT_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            so.Nodes.Add(point);

            WfFClassNode soText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_OBJECT_NAME"], workflowsupport.Document.Connection.Relations["LM_SO_OBJECT_NAME", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            soText.ShowDlgAfterCreateFeature = true;
            so.Nodes.Add(soText);

            WfFClassNode soTextInner = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_OBJECT_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_SO_OBJECT_NAME_TBL", "FID_PARENT", "LM_SO_OBJECT_NAME", "FID"]);
            soText.Nodes.Add(soTextInner);

            WfFClassNode soNumber = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_OBJECT_NUMBER"], workflowsupport.Document.Connection.Relations["LM_SO_OBJECT_NUMBER", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            soNumber.ShowDlgAfterCreateFeature = true;
            so.Nodes.Add(soNumber);

            WfFClassNode soNumberInner = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_OBJECT_NUMBER_TBL"], workflowsupport.Document.Connection.Relations["LM_SO_OBJECT_NUMBER_TBL", "FID_PARENT", "LM_SO_OBJECT_NUMBER", "FID"]);
            soNumber.Nodes.Add(soNumberInner);

            WfFClassNode soSymbol = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SYMBOL"], workflowsupport.Document.Connection.Relations["LM_SO_SYMBOL", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            so.Nodes.Add(soSymbol);

            return so;
        }

        /// <summary>
        /// The three trimmed trees below keep the LM_SO_SINGLE_OBJECT root with one element branch
        /// each. The surface and line trees keep the null id_type check; the point tree has none.
        /// </summary>
        private static WfStructureNode GetWfSoSurfaceStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode so = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], null);
            so.ShowDlgAfterCreateFeature = true;
            so.FeatureChecks.Add(new FeatureCheck(Resources.FCheckSOWithoutType, "select fid from lm_so_single_object p where id_type is null and p.fid=$id"));
            WfCompoundNode surface = new WfCompoundNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_SURFACE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            so.Nodes.Add(surface);
            return so;
        }

        /// <summary>
        /// Of the trimmed trees, only this one sets both flags on its element node.
        /// </summary>
        private static WfStructureNode GetWfSoLineStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode so = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], null);
            so.ShowDlgAfterCreateFeature = true;
            so.FeatureChecks.Add(new FeatureCheck(Resources.FCheckSOWithoutType, "select fid from lm_so_single_object p where id_type is null and p.fid=$id"));
            WfFClassNode line = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_LINE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_LINE_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            line.DigitizeMultipleFeatures = true;
            line.ShowDlgAfterCreateFeature = true;
            so.Nodes.Add(line);
            return so;
        }

        /// <summary>
        /// No feature check on the root, unlike the surface and line trees.
        /// </summary>
        private static WfStructureNode GetWfSoPointStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode so = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], null);
            so.ShowDlgAfterCreateFeature = true;
            WfFClassNode point = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_POINT_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_SO_POINT_ELEMENT", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]);
            point.DigitizeMultipleFeatures = true;
            so.Nodes.Add(point);
            return so;
        }
        /// <summary>
        /// Rooted at LM_SO_SINGLE_POINT; the child named soSymbol holds the LM_SO_SINGLE_POINT_TBL
        /// text table linked through FID_PARENT.
        /// </summary>
        private static WfStructureNode GetWfSoSinglePointStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode so = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_POINT"], null);
            so.ShowDlgAfterCreateFeature = true;
            WfFClassNode soSymbol = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_SO_SINGLE_POINT_TBL"], workflowsupport.Document.Connection.Relations["LM_SO_SINGLE_POINT_TBL", "FID_PARENT", "LM_SO_SINGLE_POINT", "FID"]);
            so.Nodes.Add(soSymbol);
            return so;
        }

        /// <summary>
        /// Plan root with a text table and plan geometry from the LM_PLAN area topology, related
        /// through LM_PL_PLAN_GEOMETRY.FID_PL_PLAN.
        /// </summary>
        private static WfStructureNode GetWfPlanStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode plan = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PL_PLAN"], null);
            plan.ShowDlgAfterCreateFeature = true;
            // Flags a plan with no LM_PL_PLAN_GEOMETRY row whose fid_pl_plan matches. Unquoted SQL
            // identifiers are not case-sensitive, so the upper-case table names refer to the same
            // tables as the lower-case names elsewhere.
            plan.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPlanWithoutGeometry, "select fid from LM_PL_PLAN p where not exists(select 1 from LM_PL_PLAN_GEOMETRY pg where pg.fid_pl_plan=p.fid) and p.fid=$id"));
            WfFClassNode planSymbol = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PL_PLAN_TBL"], workflowsupport.Document.Connection.Relations["LM_PL_PLAN_TBL", "FID_PARENT", "LM_PL_PLAN", "FID"]);
            plan.Nodes.Add(planSymbol);

            // The geometry node sets both the dialog flag and DigitizeMultipleTopoLineFeatues, as
            // the land-cover node in the building tree does.
            AreaTopology planCategory = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_PLAN"];
            WfAreaTopoNode planCentroid = new WfAreaTopoNode(workflowsupport.Document, planCategory, workflowsupport.Document.Connection.Relations["LM_PL_PLAN_GEOMETRY", "FID_PL_PLAN", "LM_PL_PLAN", "FID"]);
            planCentroid.ShowDlgAfterCreateFeature = true;
            planCentroid.DigitizeMultipleTopoLineFeatues = true;
            plan.Nodes.Add(planCentroid);
            return plan;
        }

        /// <summary>
        /// The root is the LM_LOCAL_NAME area topology with no parent relation. The check and the
        /// text relation both name LM_NA_LOCAL_NAME rather than the topology.
        /// </summary>
        private static WfStructureNode GetWfLocalNameStructure(WorkflowSupport workflowsupport)
        {
            AreaTopology nameCategory = (AreaTopology)workflowsupport.Document.Connection.Topologies["LM_LOCAL_NAME"];
            WfAreaTopoNode ln = new WfAreaTopoNode(workflowsupport.Document, nameCategory, null);
            ln.ShowDlgAfterCreateFeature = true;
            ln.DigitizeMultipleTopoLineFeatues = true;
            // Flags a local name whose ln_name is null.
            ln.FeatureChecks.Add(new FeatureCheck(Resources.FCheckLocalNameWithoutName, "select fid from lm_na_local_name p where ln_name is null and p.fid=$id"));
            WfFClassNode lnText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_NA_LOCAL_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_NA_LOCAL_NAME_TBL", "FID_PARENT", "LM_NA_LOCAL_NAME", "FID"]);
            ln.Nodes.Add(lnText);
            return ln;
        }

        /// <summary>
        /// Place names and named localities are built the same way: a feature-class root with the
        /// dialog flag, a null test on its name column, and a FID_PARENT text table.
        /// </summary>
        private static WfStructureNode GetWfPlaceNameStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode pn = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_NA_PLACE_NAME"], null);
            pn.ShowDlgAfterCreateFeature = true;
            pn.FeatureChecks.Add(new FeatureCheck(Resources.FCheckPlaceNameWithoutName, "select fid from lm_na_place_name p where pl_name is null and p.fid=$id"));
            WfFClassNode pnText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_NA_PLACE_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_NA_PLACE_NAME_TBL", "FID_PARENT", "LM_NA_PLACE_NAME", "FID"]);
            pn.Nodes.Add(pnText);

            return pn;
        }

        /// <summary>
        /// Same shape as GetWfPlaceNameStructure, with nl_name as the tested column.
        /// </summary>
        private static WfStructureNode GetWfNamedLocalityStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode nl = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_NA_NAMED_LOCALITY"], null);
            nl.ShowDlgAfterCreateFeature = true;
            nl.FeatureChecks.Add(new FeatureCheck(Resources.FCheckNamedLocalityWithoutName, "select fid from lm_na_named_locality p where nl_name is null and p.fid=$id"));
            WfFClassNode nlText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_NA_NAMED_LOCALITY_TBL"], workflowsupport.Document.Connection.Relations["LM_NA_NAMED_LOCALITY_TBL", "FID_PARENT", "LM_NA_NAMED_LOCALITY", "FID"]);
            nl.Nodes.Add(nlText);

            return nl;
        }

        /// <summary>
        /// Location tree: names with their text table; road sections with target points and the
        /// points' text table; and named areas, ways and road classifications. Each ties to the
        /// location through FID_LO_LOCATION, except the target points, which sit under a road
        /// section through FID_LO_ROAD_SECTION.
        /// </summary>
        private static WfStructureNode GetWfLocationStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode l = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_LOCATION"], null);
            l.ShowDlgAfterCreateFeature = true;
            // Requires at least one LM_LO_LOCATION_NAME row pointing at the location. A location
            // with only road sections or named areas is still flagged.
            l.FeatureChecks.Add(new FeatureCheck(Resources.FCheckLocationWithoutName, "select fid from LM_LO_LOCATION l where not exists(select 1 from LM_LO_LOCATION_NAME ln where ln.fid_lo_location=l.fid) and l.fid=$id"));
            WfFClassNode locName = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME"], workflowsupport.Document.Connection.Relations["LM_LO_LOCATION_NAME", "FID_LO_LOCATION", "LM_LO_LOCATION", "FID"]);
            locName.ShowDlgAfterCreateFeature = true;
            l.Nodes.Add(locName);
            WfFClassNode locNameTbl = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL"], workflowsupport.Document.Connection.Relations["LM_LO_LOCATION_NAME_TBL", "FID_PARENT", "LM_LO_LOCATION_NAME", "FID"]);
            locName.Nodes.Add(locNameTbl);
            WfFClassNode roadSection = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_ROAD_SECTION"], workflowsupport.Document.Connection.Relations["LM_LO_ROAD_SECTION", "FID_LO_LOCATION", "LM_LO_LOCATION", "FID"]);
            roadSection.ShowDlgAfterCreateFeature = true;
            roadSection.DigitizeMultipleFeatures = true;
            l.Nodes.Add(roadSection);
            // Target points are two levels below the location, and their text table is the deepest
            // node in this tree.
            WfFClassNode targetPoint = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_TARGET_POINT"], workflowsupport.Document.Connection.Relations["LM_LO_TARGET_POINT", "FID_LO_ROAD_SECTION", "LM_LO_ROAD_SECTION", "FID"]);
            targetPoint.DigitizeMultipleFeatures = true;
            roadSection.Nodes.Add(targetPoint);
            WfFClassNode targetPointTBL = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_TARGET_POINT_TBL"], workflowsupport.Document.Connection.Relations["LM_LO_TARGET_POINT_TBL", "FID_PARENT", "LM_LO_TARGET_POINT", "FID"]);
            targetPoint.Nodes.Add(targetPointTBL);
            // Named area, way and road classification are added with no flags and no children.
            WfFClassNode namedArea = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_NAMED_AREA"], workflowsupport.Document.Connection.Relations["LM_LO_NAMED_AREA", "FID_LO_LOCATION", "LM_LO_LOCATION", "FID"]);
            l.Nodes.Add(namedArea);
            WfFClassNode way = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_WAY"], workflowsupport.Document.Connection.Relations["LM_LO_WAY", "FID_LO_LOCATION", "LM_LO_LOCATION", "FID"]);
            l.Nodes.Add(way);
            WfFClassNode roadClassification = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_LO_ROAD_CLASSIFICATION"], workflowsupport.Document.Connection.Relations["LM_LO_ROAD_CLASSIFICATION", "FID_LO_LOCATION", "LM_LO_LOCATION", "FID"]);
            l.Nodes.Add(roadClassification);
            return l;
        }

        /// <summary>
        /// Pipe object with its text table, line elements and signal points; no node in this tree
        /// carries a feature check.
        /// </summary>
        private static WfStructureNode GetWfPipeStructure(WorkflowSupport workflowsupport)
        {
            WfFClassNode pipe = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PI_PIPE_OBJECT"], null);
            pipe.ShowDlgAfterCreateFeature = true;
            WfFClassNode pipeText = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PI_PIPE_OBJECT_TBL"], workflowsupport.Document.Connection.Relations["LM_PI_PIPE_OBJECT_TBL", "FID_PARENT", "LM_PI_PIPE_OBJECT", "FID"]);
            pipe.Nodes.Add(pipeText);
            WfFClassNode pipeLineElement = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PI_LINE_ELEMENT"], workflowsupport.Document.Connection.Relations["LM_PI_LINE_ELEMENT", "FID_PI_PIPE_OBJECT", "LM_PI_PIPE_OBJECT", "FID"]);
            pipeLineElement.DigitizeMultipleFeatures = true;
            pipe.Nodes.Add(pipeLineElement);
            // Signal points set both flags, while line elements set only DigitizeMultipleFeatures.
            WfFClassNode pipeSignalPoint = new WfFClassNode(workflowsupport.Document, workflowsupport.Document.Connection.FeatureClasses["LM_PI_SIGNAL_POINT"], workflowsupport.Document.Connection.Relations["LM_PI_SIGNAL_POINT", "FID_PI_PIPE_OBJECT", "LM_PI_PIPE_OBJECT", "FID"]);
            pipeSignalPoint.ShowDlgAfterCreateFeature = true;
            pipeSignalPoint.DigitizeMultipleFeatures = true;
            pipe.Nodes.Add(pipeSignalPoint);

            return pipe;
        }
    }
}
