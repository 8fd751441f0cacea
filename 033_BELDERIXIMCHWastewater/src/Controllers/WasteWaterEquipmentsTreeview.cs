/*
 * Fills a tree view with the features that hang under one parent feature. The features are grouped
 * by equipment kind, and only kinds whose feature class name appears in the given list are used.
 * Kinds are visited in caption order. For each kind, the features whose FID_FEATURE equals the
 * parent FID are turned into grouped data nodes. These are converted to tree nodes, expanded and
 * added, and clicking a node opens a dialog for it.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Functions;
using DataFeature = Autodesk.Map.IM.Data.Feature;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
  public sealed class WasteWaterEquipmentsTreeview
  {
    public void InitializeTreeview(IEnumerable<string> equipmentFeatureClassNames, long parentFid, TreeView treeviewControl, Document document)
    {
      // Both checks run before the control is cleared, so a null argument leaves the existing
      // nodes untouched.
      if (treeviewControl == null)
      { 
        throw new System.ArgumentNullException(nameof(treeviewControl));
      }

      if (document == null)
      {
        throw new System.ArgumentNullException(nameof(document));
      }

      treeviewControl.CheckBoxes = false;
      treeviewControl.ShowPictures = false;
      treeviewControl.Nodes.Clear();
      var treeViewDataNodes = new List<BELDERIX.IM.API.Functions.TreeViewDataNode>();

      // A fresh equipment list is built on every call. Sorting is by caption, not by the
      // create-menu order.
      var equipmentsOrderedByName = new WasteWaterEquipmentList().GetAll()
                                                                 .Where(IsAvailableEquipment(equipmentFeatureClassNames))
                                                                 .OrderBy(equipmentOrder => equipmentOrder.Caption);

      foreach (var wasteWaterEquipment in equipmentsOrderedByName)
      {
        var features = GetAssociatedEquipments(parentFid, document, wasteWaterEquipment);

        AddTreeViewDataNodes(treeViewDataNodes, wasteWaterEquipment.Caption, features);
      }

      var treeNodes = BELDERIX.IM.API.Functions.TreeNodeHelper.ToTreeNodes(
        treeViewDataNodes,
        (treeDataNode, level) => (sender, args) =>
        {
          CreateClickEvent((TreeNode)sender, document);
        },
        (node, level) => null,
        (node, level) => string.Empty);

      foreach (var treeNode in treeNodes)
      {
        treeNode.Expanded = true;

        treeviewControl.Nodes.Add(treeNode);
      }

      treeviewControl.Refresh();
    }

    private static IEnumerable<DataFeature> GetAssociatedEquipments(long parentFid, Document document, WasteWaterEquipment wasteWaterEquipment)
    {
      Autodesk.Map.IM.Data.FeatureClass fClass = GetFeatureClass(document, wasteWaterEquipment);
      // A null class yields an empty sequence, so that kind contributes only whatever the grouping
      // helper builds for no features.
      if (fClass != null)
      {
        // For parentFid 1234 the filter reads "FID_FEATURE=1234". ToList runs the query
        // immediately.
        var features = fClass.GetFeatures($"FID_FEATURE={parentFid.ToString()}").ToList();
        return features;
      }

      return Enumerable.Empty<Autodesk.Map.IM.Data.Feature>();
    }

    private static Autodesk.Map.IM.Data.FeatureClass GetFeatureClass(Autodesk.Map.IM.Forms.Document document, WasteWaterEquipment wasteWaterEquipment)
    {
      return document.Connection.FeatureClasses[wasteWaterEquipment.FeatureClassName];
    }

    private void AddTreeViewDataNodes(List<BELDERIX.IM.API.Functions.TreeViewDataNode> treeViewDataNodes, string nodeParentCaption, IEnumerable<DataFeature> features)
    {
      // Each feature is labelled with its designation in FID format and grouped under the
      // equipment caption.
      treeViewDataNodes.AddRange(BELDERIX.IM.API.Functions.TreeViewDataHelper.GetGroupedTreeviewDataNodes(features, nodeParentCaption, feature => feature.Attributes.ToDesignationWithFidFormat()));
    }

    private static System.Func<WasteWaterEquipment, bool> IsAvailableEquipment(IEnumerable<string> equipmentFeatureClassNames)
    {
      // Uses exact, case-sensitive string equality, so "ww_si_access" would not match
      // "WW_SI_ACCESS".
      return equipment => equipmentFeatureClassNames.Any(name => name.Equals(equipment.FeatureClassName));
    }

    private void CreateClickEvent(TreeNode treeNode, Document document)
    {
      BELDERIX.IM.API.Functions.TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
    }
  }
}
