/*
 * Each public method builds a tree of workflow nodes and shows it in the workflow explorer fly-in
 * through a WorkflowForm. The root is the building or single-object class. Child nodes join their
 * parent through a relation looked up by child class, key column, parent class and key column, and
 * the root takes null. The host starts these methods by name, as the WORKFLOW commands of the
 * tests show.
 */
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Nodes;
using BELDERIX.IM.API.ObjectWorkflows.Views;

namespace BELDERIX.IM.API.ObjectWorkflows.Tests
{
    /// <summary>
    /// A module's workflow plug-in, as the utility modules build theirs on this part: a building with
    /// its entrances, its insurance record and its labels, and a check for entrances without number;
    /// a single object with its compound surfaces; a building with its hydrants (a utility class).
    /// </summary>
    public class BuildingWorkflows : WorkflowPlugIn
    {
        public void wfBuilding()
        {
            var document = WorkflowSupport.Document;
            var classes = document.Connection.FeatureClasses;
            var relations = document.Connection.Relations;
            var building = new WfFClassNode(document, classes["LM_BU_BUILDING"], null);
            // $id stands for the selected object's FID, and every row the query returns is listed
            // as a finding, as entrance 102 of building 1 is.
            building.FeatureChecks.Add(new FeatureCheck("Entrance without number", "SELECT FID FROM LM_BU_ENTRANCE WHERE FID_BUILDING = $id AND NUMBER IS NULL"));
            // Several entrances may be digitized at once, which is allowed only on a node that has
            // a parent relation.
            building.Nodes.Add(new WfFClassNode(document, classes["LM_BU_ENTRANCE"], relations["LM_BU_ENTRANCE", "FID_BUILDING", "LM_BU_BUILDING", "FID"]) { DigitizeMultipleFeatures = true });
            // Here the building holds the key FID_INSURANCE, so the insurance is the parent side
            // of the relation.
            building.Nodes.Add(new WfFClassNode(document, classes["LM_BU_INSURANCE"], relations["LM_BU_BUILDING", "FID_INSURANCE", "LM_BU_INSURANCE", "FID"]));
            building.Nodes.Add(new WfFClassNode(document, classes["LM_BU_BUILDING_TX"], relations["LM_BU_BUILDING_TX", "FID_PARENT", "LM_BU_BUILDING", "FID"]));
            WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(new WorkflowForm(WorkflowSupport, building));
        }

        public void wfHydrants()
        {
            var document = WorkflowSupport.Document;
            var classes = document.Connection.FeatureClasses;
            var building = new WfFClassNode(document, classes["LM_BU_BUILDING"], null);
            // The hydrant node pairs the attribute class with its geometry class.
            building.Nodes.Add(new WfUtilityNode(document, new UtilityFeatureClass(classes["WA_HYDRANT"], classes["WA_HYDRANT_G"]), document.Connection.Relations["WA_HYDRANT", "FID_BUILDING", "LM_BU_BUILDING", "FID"]));
            WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(new WorkflowForm(WorkflowSupport, building));
        }

        public void wfSingleObject()
        {
            var document = WorkflowSupport.Document;
            var singleObject = new WfFClassNode(document, document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"], null);
            singleObject.Nodes.Add(new WfCompoundNode(document, document.Connection.FeatureClasses["LM_SO_SURFACE"], document.Connection.Relations["LM_SO_SURFACE", "FID_SO_SINGLE_OBJECT", "LM_SO_SINGLE_OBJECT", "FID"]));
            WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(new WorkflowForm(WorkflowSupport, singleObject));
        }
    }
}
