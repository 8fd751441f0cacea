/*
 * Builds and refreshes the workflow tree for a compound area or compound line class. Under each
 * compound feature node it inserts, first, a class node listing the child features whose
 * FID_PARENT equals that feature's FID. The class nodes of the child structure nodes follow.
 * Selecting a compound child is redirected to its compound parent. At the root the tree is
 * rebuilt. Below the root the selection is passed to the parent structure node, as for the other
 * structure nodes. Checks and flags for compound children are stored for use elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
  public sealed class WfCompoundNode : WfStructureNode
  {
    private bool _showDlgAfterCreateCompoundChild;
    private List<FeatureCheck> _CompoundChildFeatureChecks = new List<FeatureCheck>();
    /// <summary>
    /// Defaults to true, unlike the other flag, which defaults to false.
    /// </summary>
    private bool _digitizeMultipleCompoundChildFeatures = true;

    /// <summary>
    /// Throws ArgumentException unless the class is a compound area or compound line class. It also
    /// turns on the base DigitizeMultipleFeatures and picks the tree icon from the class type.
    /// </summary>
    public WfCompoundNode(
      Document doc,
      FeatureClass featureclass,
      Relation parentrelation)
      : base(doc, featureclass, parentrelation)
    {
      if (featureclass.Type != FeatureClassType.CompoundAreaFeature && featureclass.Type != FeatureClassType.CompoundLineFeature)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidFClass);
      this.DigitizeMultipleFeatures = true;
      this.SetTreeIcon();
    }

    public List<FeatureCheck> CompoundChildFeatureChecks
    {
      get => this._CompoundChildFeatureChecks;
      set => this._CompoundChildFeatureChecks = value;
    }

    public bool ShowDlgAfterCreateCompoundChild
    {
      get => this._showDlgAfterCreateCompoundChild;
      set => this._showDlgAfterCreateCompoundChild = value;
    }

    public bool DigitizeMultipleCompoundChildFeatures
    {
      get => this._digitizeMultipleCompoundChildFeatures;
      set => this._digitizeMultipleCompoundChildFeatures = value;
    }

    public override void SelectObject(Feature feature)
    {
      // Accepts features of the compound class or of its child class; anything else throws.
      if (feature.FeatureClass != this.FeatureClass && feature.FeatureClass != this.FeatureClass.CompoundChildFeatureClass)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidFeature);
      if (!this.HasParent && this.TreeView == null)
        throw new ApplicationException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.RootNodeHasNoTreeView);
      // A child with a compound parent is replaced by that parent, so the tree is always built
      // around the compound feature. A child whose parent is null continues below with the child
      // itself.
      if (feature.FeatureClass == this.FeatureClass.CompoundChildFeatureClass && feature.CompoundParentFeature != null)
      {
        this.SelectObject(feature.CompoundParentFeature);
      }
      else
      {
        if (!this.HasParent)
        {
          foreach (TreeNode node in this.TreeView.Nodes)
            ((BaseViewNode) node).Clear();
          this.TreeView.Nodes.Clear();
          FClassViewNode fclassViewNode = new FClassViewNode(this, this.document, this.ImageKey);
          this.TreeView.Nodes.Add(fclassViewNode);
          BaseViewNode featureViewNode = new FeatureViewNode(this, this.document, this.ImageKey, feature);
          fclassViewNode.Nodes.Add(featureViewNode);
          // Compound children go in at index 0, ahead of the child structures' class nodes added
          // next.
          this.BuildCompoundSubTree(feature, featureViewNode);
          fclassViewNode.Expand();
          foreach (WfStructureNode node in this.Nodes)
            node.BuildTreeView(feature, featureViewNode);
          featureViewNode.Expand();
        }
        else
        {
          // Without an owning parent feature nothing happens. Otherwise selection moves up the
          // structure tree to be rebuilt from the root.
          Feature parentNodeFeature = this.GetParentNodeFeatureForFeature(feature);
          if (parentNodeFeature == null)
            return;
          this.ParentNode.SelectObject(parentNodeFeature);
        }
      }
    }

    public override void BuildTreeView(Feature parentfeatue, BaseViewNode parentviewnode)
    {
      // A null parentviewnode is allowed only for a root with a TreeView, and a given parent
      // feature must match the relation side checked here.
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
        // Replaces every old class node of this structure at the lowest position it held. For
        // example, old nodes at 2 and 0 leave the new node at 0. With no match, the new node is
        // appended.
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
          this.BuildCompoundSubTree(f, featureViewNode);
          foreach (WfStructureNode node in this.Nodes)
            node.BuildTreeView(f, featureViewNode);
          featureViewNode.Expand();
        }
        // With no related compound features, the empty child heading and the child structures are
        // still built, with null, so their headings stay visible.
        if (((Rows) parentNodeFeature).Count == 0)
        {
          this.BuildCompoundSubTree(null, fclassViewNode);
          foreach (WfStructureNode node in this.Nodes)
            node.BuildTreeView(null, fclassViewNode);
        }
      }
      else
      {
        this.BuildCompoundSubTree(null, fclassViewNode);
        foreach (WfStructureNode node in this.Nodes)
          node.BuildTreeView(null, fclassViewNode);
      }
      fclassViewNode.Expand();
    }

    /// <summary>
    /// Matches both the compound class and its child class. Among child structures, the last
    /// non-null match wins.
    /// </summary>
    public override WfStructureNode GetStructureNodeForFeature(Feature feature)
    {
      WfStructureNode structureNodeForFeature = null;
      if (feature.FeatureClass == this.FeatureClass || feature.FeatureClass == this.FeatureClass.CompoundChildFeatureClass)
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

    public void BuildCompoundSubTree(Feature parent, BaseViewNode parentviewnode)
    {
      // Only compound features of this class, or null for an empty heading, are accepted.
      if (parent != null && parent.FeatureClass != this.FeatureClass)
        throw new ArgumentException(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.InvalidFeature);
      // Removes only nodes whose exact type is CompoundChildFClassViewNode, so rebuilding never
      // duplicates the heading.
      for (int index = parentviewnode.Nodes.Count - 1; index >= 0; --index)
      {
        BaseViewNode node = (BaseViewNode) parentviewnode.Nodes[index];
        if (parentviewnode.Nodes[index].GetType() == typeof (CompoundChildFClassViewNode))
          parentviewnode.Nodes.RemoveAt(index);
      }
      CompoundChildFClassViewNode classViewNode = new CompoundChildFClassViewNode(this, this.document, this.ImageKey);
      parentviewnode.Nodes.Insert(0, classViewNode);
      if (parent != null)
      {
        foreach (Feature compoundChild in this.GetCompoundChilds(parent))
          classViewNode.Nodes.Add(new CompoundChildFeatureViewNode(this, this.document, compoundChild));
      }
      classViewNode.Expand();
    }

    private void SetTreeIcon()
    {
      // Because of the constructor's type check, only the first two cases occur when called from
      // there.
      switch (this.FeatureClass.Type)
      {
        case FeatureClassType.CompoundAreaFeature:
          this.ImageKey = "CompoundPolygon";
          break;
        case FeatureClassType.CompoundLineFeature:
          this.ImageKey = "CompoundLineString";
          break;
        default:
          this.ImageKey = "Empty";
          break;
      }
    }

    /// <summary>
    /// Selects the child class rows by FID_PARENT. For example, a parent with FID 1057 gives the
    /// filter "FID_PARENT = 1057".
    /// </summary>
    private FeatureList GetCompoundChilds(Feature parent)
    {
      FeatureList compoundChilds = new FeatureList();
      compoundChilds.AddRange(this.FeatureClass.CompoundChildFeatureClass.GetFeatures($"FID_PARENT = {parent.FID.ToString()}"));
      return compoundChilds;
    }
  }
}
