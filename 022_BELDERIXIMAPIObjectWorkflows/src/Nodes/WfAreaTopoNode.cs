/*
 * Builds and refreshes the workflow tree for an area topology whose centroid class is this node's
 * feature class. Under each centroid feature node it inserts, first, a class node listing the
 * topology line features bounding that centroid. The class nodes of the child structure nodes
 * follow. At the root, SelectObject rebuilds the whole tree around one centroid. Below the root,
 * it finds the owning parent feature and delegates upward until the root rebuilds. The
 * topology-line settings are only stored and exposed here.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;

#nullable enable
namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
  public sealed class WfAreaTopoNode : WfStructureNode
  {
    /// <summary>
    /// Set once in the constructor; supplies the centroid, mapping, edge and line classes.
    /// </summary>
    private AreaTopology _topology;
    private List<FeatureCheck> _topoLineFeatureChecks = new List<FeatureCheck>();
    private bool _showDlgAfterCreateTopoLine;
    private bool _digitizeMultipleTopoLineFeatues;

    /// <summary>
    /// The base receives topo.CentroidClass, so every feature-class comparison in this node is
    /// against centroids. parentrelation may be null.
    /// </summary>
    public WfAreaTopoNode(
      Document doc,
      AreaTopology topo,
      Relation? parentrelation)
      : base(doc, topo.CentroidClass, parentrelation)
    {
      this._topology = topo;
      this.ImageKey = "Centroid";
    }

    public AreaTopology Topology => this._topology;

    public List<FeatureCheck> TopoLineFeatureChecks
    {
      get => this._topoLineFeatureChecks;
      set => this._topoLineFeatureChecks = value;
    }

    public bool ShowDlgAfterCreateTopoLine
    {
      get => this._showDlgAfterCreateTopoLine;
      set => this._showDlgAfterCreateTopoLine = value;
    }

    public bool DigitizeMultipleTopoLineFeatues
    {
      get => this._digitizeMultipleTopoLineFeatues;
      set => this._digitizeMultipleTopoLineFeatues = value;
    }

    /// <summary>
    /// Throws ArgumentException for a feature not of the centroid class, and ApplicationException
    /// for a root that has no TreeView.
    /// </summary>
    public override void SelectObject(Feature feature)
    {
      if (feature.FeatureClass != this.FeatureClass)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidFeature);
      if (!this.HasParent && this.TreeView == null)
        throw new ApplicationException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.RootNodeHasNoTreeView);
      if (!this.HasParent)
      {
        // Each old node is cleared before the collection is emptied.
        foreach (TreeNode node in this.TreeView.Nodes)
          ((BaseViewNode) node).Clear();
        this.TreeView.Nodes.Clear();
        FClassViewNode fclassViewNode = new FClassViewNode(this, this.document, this.ImageKey);
        this.TreeView.Nodes.Add(fclassViewNode);
        BaseViewNode featureViewNode = new FeatureViewNode(this, this.document, this.ImageKey, feature);
        fclassViewNode.Nodes.Add(featureViewNode);
        // The topology line class node is inserted at index 0, ahead of the child structures'
        // class nodes added next.
        this.BuildTopologySubTree(feature, featureViewNode);
        fclassViewNode.Expand();
        foreach (WfStructureNode node in this.Nodes)
          node.BuildTreeView(feature, featureViewNode);
        featureViewNode.Expand();
      }
      else
      {
        // If no owning parent feature is found, nothing changes. Otherwise the parent node selects
        // it, recursing upward until the root rebuilds the tree that includes this node.
        Feature parentNodeFeature = this.GetParentNodeFeatureForFeature(feature);
        if (parentNodeFeature == null)
          return;
        this.ParentNode.SelectObject(parentNodeFeature);
      }
    }

    /// <summary>
    /// A null parentviewnode is allowed only for a root with a TreeView. A given parent feature
    /// must belong to the class on the parent side of the relation: ParentFeatureClass for
    /// ParentIsParent, ChildFeatureClass for ParentIsChild.
    /// </summary>
    public override void BuildTreeView(Feature? parentfeatue, BaseViewNode? parentviewnode)
    {
      if (parentviewnode == null && this.HasParent || parentviewnode == null && this.TreeView == null)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidParentViewNode);
      if (parentfeatue != null && this.RelationType == WfStructureNodeRelationType.ParentIsParent && this.ParentRelation.ParentFeatureClass != parentfeatue.FeatureClass || parentfeatue != null && this.RelationType == WfStructureNodeRelationType.ParentIsChild && this.ParentRelation.ChildFeatureClass != parentfeatue.FeatureClass)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidParentFeature);
      BaseViewNode fclassViewNode;
      if (this.FeatureClass.Type == FeatureClassType.Label)
        fclassViewNode = new LabelFClassViewNode(this, this.document, this.ImageKey);
      else
        fclassViewNode = new FClassViewNode(this, this.document, this.ImageKey);
      if (parentviewnode == null)
      {
        foreach (TreeNode node in this.TreeView.Nodes)
          ((BaseViewNode) node).Clear();
        this.TreeView.Nodes.Clear();
        this.TreeView.Nodes.Add(fclassViewNode);
      }
      else
      {
        // Removes every existing class node of this structure and keeps the lowest index, since
        // the loop runs downward, so the new node takes the old place. For example, matches at 3
        // and 1 are both removed and the new node is inserted at 1.
        int index = -1;
        for (int nodeIndex = parentviewnode.Nodes.Count - 1; nodeIndex >= 0; --nodeIndex)
        {
          if (((BaseViewNode) parentviewnode.Nodes[nodeIndex]).StructureNode == this)
          {
            parentviewnode.Nodes.RemoveAt(nodeIndex);
            index = nodeIndex;
          }
        }
        if (index > -1)
          parentviewnode.Nodes.Insert(index, fclassViewNode);
        else
          parentviewnode.Nodes.Add(fclassViewNode);
      }
      if (parentfeatue != null)
      {
        FeatureList parentNodeFeature = this.GetFeaturesForParentNodeFeature(parentfeatue);
        foreach (Feature f in parentNodeFeature)
        {
          FeatureViewNode featureViewNode = new FeatureViewNode(this, this.document, this.ImageKey, f);
          fclassViewNode.Nodes.Add(featureViewNode);
          this.BuildTopologySubTree(f, featureViewNode);
          foreach (WfStructureNode node in this.Nodes)
            node.BuildTreeView(f, featureViewNode);
          featureViewNode.Expand();
        }
        // With no related centroids, an empty line heading and the child structures are still
        // built, with null, under the class node so their headings appear.
        if (((Rows) parentNodeFeature).Count == 0)
        {
          this.BuildTopologySubTree(null, fclassViewNode);
          foreach (WfStructureNode node in this.Nodes)
            node.BuildTreeView(null, fclassViewNode);
        }
      }
      else
      {
        this.BuildTopologySubTree(null, fclassViewNode);
        foreach (WfStructureNode node in this.Nodes)
          node.BuildTreeView(null, fclassViewNode);
      }
      fclassViewNode.Expand();
    }

    /// <summary>
    /// Depth-first search through child structures. If several match, the last match wins; null
    /// when none match.
    /// </summary>
    public override WfStructureNode? GetStructureNodeForFeature(Feature feature)
    {
      WfStructureNode structureNodeForFeature = null;
      if (feature.FeatureClass == this.FeatureClass)
      {
        structureNodeForFeature = this;
      }
      else
      {
        foreach (WfStructureNode node in this.Nodes)
        {
          WfStructureNode forFeature = node.GetStructureNodeForFeature(feature);
          if (forFeature != null)
            structureNodeForFeature = forFeature;
        }
      }
      return structureNodeForFeature;
    }

    public void BuildTopologySubTree(Feature? centroid, BaseViewNode parentviewnode)
    {
      if (centroid != null && centroid.FeatureClass != this.Topology.CentroidClass)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidCentroid);
      // Removes only nodes whose exact type is AreaTopoLineFClassViewNode, so repeated calls leave
      // one line heading. A null centroid leaves it empty.
      for (int index = parentviewnode.Nodes.Count - 1; index >= 0; --index)
      {
        BaseViewNode node = (BaseViewNode) parentviewnode.Nodes[index];
        if (parentviewnode.Nodes[index].GetType() == typeof (AreaTopoLineFClassViewNode))
          parentviewnode.Nodes.RemoveAt(index);
      }
      AreaTopoLineFClassViewNode classViewNode = new AreaTopoLineFClassViewNode(this, this.document);
      parentviewnode.Nodes.Insert(0, classViewNode);
      if (centroid != null)
      {
        foreach (Feature lineFeaturesForCentroid in this.GetLineFeaturesForCentroid(centroid))
          classViewNode.Nodes.Add(new AreaTopoLineFeatureViewNode(this, this.document, lineFeaturesForCentroid));
      }
      classViewNode.Expand();
    }

    private FeatureList GetLineFeaturesForCentroid(Feature centroid)
    {
      FeatureList lineFeaturesForCentroid = new FeatureList();
      // Line features qualify when a mapping row for this centroid gives a surface FID_TSUR equal
      // to the absolute SAREA or EAREA of an edge whose FID_EDGE equals the line's FID. The
      // predicate refers to the line table as f, and the centroid FID is inserted as a number.
      string filterPredicate = $"exists (select 1 from {this.Topology.CentroidMappingClass.Name} tcen, {this.Topology.EdgeClass.Name} tedg where tcen.FID_CENTROID = {centroid.FID.ToString()} and (tcen.FID_TSUR = abs(tedg.SAREA) or tcen.FID_TSUR = abs(tedg.EAREA)) and f.FID = tedg.FID_EDGE)";
      lineFeaturesForCentroid.AddRange(this.Topology.LineClass.GetFeatures(filterPredicate));
      return lineFeaturesForCentroid;
    }
  }
}
