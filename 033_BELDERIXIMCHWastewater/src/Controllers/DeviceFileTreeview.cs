/*
 * Fills a tree view with the features of WW_MA_IN_DATA_FILE whose OBJECT_ID equals a given parent
 * id, grouped under one caption taken from the resources. InitializeTreeview fetches the features
 * through GetFiles. AddTreeViewDataNodes then groups them into data nodes, using GetTreeNodeString
 * for each caption. TreeNodeHelper turns those into tree nodes whose click opens a dialog, and
 * they are added to the control expanded.
 */
namespace BELDERIX.IM.CH.Wastewater.Controllers
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Forms;

  using BELDERIX.IM.API.Functions;
  using BELDERIX.IM.CH.Wastewater.Properties;

  using TreeNode = Autodesk.Map.IM.Forms.TreeNode;

  /// <summary>
  /// Class for the treeview for device files
  /// </summary>
  internal sealed class DeviceFileTreeview
  {
    /// <summary>
    /// Initializes the treeview
    /// </summary>
    /// <param name="parentOid">the parent object id</param>
    /// <param name="treeviewControl">the treeview control</param>
    /// <param name="document">the document</param>
    /// <exception cref="ArgumentNullException">treeviewControl is null</exception>
    /// <exception cref="ArgumentNullException">document is null</exception>
    public void InitializeTreeview(string parentOid, TreeView treeviewControl, Document document)
    {
      if (treeviewControl == null)
      {
        throw new ArgumentNullException(nameof(treeviewControl));
      }

      if (document == null)
      {
        throw new ArgumentNullException(nameof(document));
      }

      // Check boxes and pictures are switched off, and the old nodes are cleared so that a
      // repeated call replaces the tree instead of appending to it.
      treeviewControl.CheckBoxes = false;
      treeviewControl.ShowPictures = false;
      treeviewControl.Nodes.Clear();

      var treeViewDataNodes = new List<TreeViewDataNode>();

      // GetFiles treats a null class as having no files.
      var dafHandlerFeatureClass = document.Connection.FeatureClasses["WW_MA_IN_DATA_FILE"];

      var dafHandlers = GetFiles(parentOid, "OBJECT_ID", dafHandlerFeatureClass).ToList();
      
      this.AddTreeViewDataNodes(treeViewDataNodes, Resources.DaFHandlerTreeView, dafHandlers);

      // Each node gets a click handler that passes the clicked node and the document to
      // OpenDialogOnNodeClick; the other two per-node callbacks return null and an empty string
      // for every node.
      var treeNodes = TreeNodeHelper.ToTreeNodes(
        treeViewDataNodes,

        (treeDataNode, level) => (sender, args) => this.CreateClickEvent(
          (TreeNode)sender,
          document),

        (node, level) => null,

        (node, level) => string.Empty);

      foreach (TreeNode treeNode in treeNodes)
      {
        // Top-level nodes are expanded before they are added.
        treeNode.Expanded = true;
        treeviewControl.Nodes.Add(treeNode);
      }

      treeviewControl.Refresh();
    }

    /// <summary>
    /// Selects all files related to a device
    /// </summary>
    /// <param name="parentOid">the parent object id</param>
    /// <param name="attributeName">attribute name of devce</param>
    /// <param name="featureClass">the feature class</param>
    /// <returns>list with features</returns>
    private static IEnumerable<Feature> GetFiles(string parentOid, string attributeName, FeatureClass featureClass)
    {
      try
      {
        // The filter is built as text, with single quotes in the id doubled so the value stays one
        // quoted literal: id A'1 gives OBJECT_ID = 'A''1', and a null id gives OBJECT_ID = ''. Any
        // exception from the query yields an empty sequence.
        return featureClass != null
                 ? featureClass.GetFeatures(attributeName + " = '" + parentOid?.Replace("'", "''") + "'").ToList()
                 : Enumerable.Empty<Feature>();
      }
      catch (Exception ex)
      {
        _ = ex.Message;
        return Enumerable.Empty<Feature>();
      }
    }

    private void AddTreeViewDataNodes(List<TreeViewDataNode> treeViewDataNodes, string nodeParentCaption, IEnumerable<Feature> features)
    {
      treeViewDataNodes.AddRange(TreeViewDataHelper.GetGroupedTreeviewDataNodes(features, nodeParentCaption, this.GetTreeNodeString));
    }

    private void CreateClickEvent(TreeNode treeNode, Document document)
    {
      TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
    }

    /// <summary>
    /// The caption is the NAME_NUMBER value followed by the FID in brackets, for example A12
    /// (4711), or only the FID when the feature has no such attribute.
    /// </summary>
    private string GetTreeNodeString(Feature feature)
    {
      if (feature.Attributes.TryGet("NAME_NUMBER", out Autodesk.Map.IM.Data.Attribute attribute))
      {
        return string.Format("{0} ({1})", feature.Attributes.Get("NAME_NUMBER").ValueString, feature.FID);
      }

      return feature.FID.ToString();
    }
  }
}
