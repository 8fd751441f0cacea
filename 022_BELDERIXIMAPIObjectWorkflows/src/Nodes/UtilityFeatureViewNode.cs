/*
 * Represents one feature as a blue "FID: n" node in the workflow tree, with a context menu to
 * unlink, delete, open the feature dialog and highlight it in the map. Deleting and collecting
 * features walk this node's child view nodes recursively. They reach the stored data through the
 * WfUtilityNode's UtilityFClass, which yields the utility features (attribute and geometry parts)
 * for this feature. After an unlink or delete, the structure node rebuilds the affected branch
 * from the grandparent feature node, or the whole tree, so the view is redrawn from the data
 * rather than edited in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.App;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
  public sealed class UtilityFeatureViewNode : BaseViewNode
  {
    /// <summary>
    /// Used to open the class dialog, to highlight in the map and to bundle redraws while deleting.
    /// </summary>
    private Document document;

    /// <summary>
    /// The StructureNode passed in must be a WfUtilityNode, because DeleteFeatures, GetAllFeatures
    /// and Highlight_Click cast it to that type and would throw InvalidCastException otherwise.
    /// </summary>
    public UtilityFeatureViewNode(
      WfStructureNode structurenode,
      Document doc,
      string imagekey,
      Feature f)
      : base(structurenode, f)
    {
      this.ImageKey = imagekey;
      this.SelectedImageKey = imagekey;
      this.document = doc;
      this.ForeColor = System.Drawing.Color.Blue;
      this.Text = "FID: " + f.FID.ToString();
      // A fresh menu for each node; BuildContextMnu indexes its items by key straight after, so it
      // must exist first.
      this.ContextMenuStrip = new ContextMenuStrip();
      this.BuildContextMnu();
    }

    public override bool IsFeature => true;

    /// <summary>
    /// Returns false with a message, before anything is written, when the class is not editable in
    /// the selected job or the linked value is still shared. Children are deleted depth first
    /// before this feature. A child that returns false stops the loop, but children handled before
    /// it stay deleted.
    /// </summary>
    public override bool DeleteFeatures()
    {
      if (!this.StructureNode.FeatureClass.ModifiableInSelectedJob)
      {
        MessageBox.Show(string.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable, this.StructureNode.FeatureClass.Caption), BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }
      // Only for ParentIsChild with a non-null link value. The parent node's class is counted with
      // ChildColumnName equal to this feature's ParentColumnName value. For example, value 42
      // gives the filter "COL = 42", and a count of 2 or more blocks the delete. A null value
      // skips this check.
      if (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !this.Feature.Attributes[this.StructureNode.ParentRelation.ParentColumnName].IsDBNull && this.StructureNode.ParentNode.FeatureClass.GetFeatureCount(string.Format("{0} = {1}", this.StructureNode.ParentRelation.ChildColumnName, this.Feature.Attributes[this.StructureNode.ParentRelation.ParentColumnName].ValueString)) > 1L)
      {
        MessageBox.Show(string.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.FeatureStillReferenced, this.Feature.FeatureClass.Caption, this.Feature.FID.ToString()), BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }
      foreach (TreeNode node in this.Nodes)
      {
        if (!((BaseViewNode) node).DeleteFeatures())
          return false;
      }
      // Deletion goes through the utility class for every utility feature derived from this
      // feature, instead of deleting this.Feature directly.
      UtilityFeatureClass utilityFClass = ((WfUtilityNode) this.StructureNode).UtilityFClass;
      foreach (UtilityFeature utilityFeature in utilityFClass.GetUtilityFeatures(this.Feature))
        utilityFClass.DeleteFeature(utilityFeature);
      return true;
    }

    /// <summary>
    /// Only this node's own feature; descendants are left out, unlike GetAllFeatures.
    /// </summary>
    public override FeatureList GetFeatures()
    {
      return new FeatureList(this.Feature);
    }

    /// <summary>
    /// Attribute and geometry features of every utility feature come first, then every descendant's
    /// features, in depth-first order. Duplicates are not removed.
    /// </summary>
    public override FeatureList GetAllFeatures()
    {
      FeatureList features = new FeatureList();
      foreach (UtilityFeature utilityFeature in ((WfUtilityNode) this.StructureNode).UtilityFClass.GetUtilityFeatures(this.Feature))
      {
        features.AddRange(new FeatureList(utilityFeature.AttrFeature));
        features.AddRange(new FeatureList(utilityFeature.GeomFeature));
      }
      foreach (TreeNode node in this.Nodes)
        features.AddRange(((BaseViewNode) node).GetAllFeatures());
      return features;
    }

    /// <summary>
    /// Never returns this node's own feature. It asks the parent view node and yields null at the
    /// top of the tree.
    /// </summary>
    public override Feature GetParentFeature()
    {
      Feature parentFeature = null;
      if (this.Parent != null)
        parentFeature = ((BaseViewNode) this.Parent).GetParentFeature();
      return parentFeature;
    }

    public override void ShowDialog()
    {
      this.document.Dialogs.Item(this.Feature.FeatureClass).Show(this.Feature);
    }

    /// <summary>
    /// Pairs every check of the structure node with this FID, then appends the descendants' pairs,
    /// so the list follows tree order.
    /// </summary>
    public override List<FeatureCheckPair> GetFeatureChecks()
    {
      List<FeatureCheckPair> featureCheckPairList = new List<FeatureCheckPair>();
      foreach (FeatureCheck featureCheck in this.StructureNode.FeatureChecks)
        featureCheckPairList.Add(new FeatureCheckPair(this.Feature.FID, featureCheck));
      foreach (TreeNode node in this.Nodes)
        featureCheckPairList.AddRange(((BaseViewNode) node).GetFeatureChecks());
      return featureCheckPairList;
    }

    private void BuildContextMnu()
    {
      // The key strings "remove", "delete", "show" and "highlight" are used below to reach each
      // item after adding it.
      this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.RemoveFeature, null, new EventHandler(this.RemoveFeature_Click), "remove"));
      // "Remove" only unlinks, so it is hidden for nodes without a parent relation.
      if (this.StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
        this.ContextMenuStrip.Items["remove"].Visible = true;
      else
        this.ContextMenuStrip.Items["remove"].Visible = false;
      this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeature, null, new EventHandler(this.DelFeature_Click), "delete"));
      this.ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.bmp21, true, false);
      this.ContextMenuStrip.Items.Add(new ToolStripSeparator());
      this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.ShowDlgForm, null, new EventHandler(this.ShowDialog_Click), "show"));
      this.ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.bmp151, true, false);
      this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.HighlightFeature, null, new EventHandler(this.Highlight_Click), "highlight"));
      this.ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.bmp22, true, false);
    }

    private void Highlight_Click(object sender, EventArgs e)
    {
      // Does nothing when the map is not connected.
      if (!this.document.Map.IsConnected(true))
        return;
      try
      {
        WfUtilityNode structureNode = (WfUtilityNode) this.StructureNode;
        // Only ApplicationException is caught and shown; other exceptions propagate to the caller.
        UtilityFeatureClassExtensions.HighlightFeatures(this.document, (ICollection<UtilityFeature>) structureNode.UtilityFClass.GetUtilityFeatures(this.Feature), false);
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.HighlightFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Unlinks instead of deleting. The link column is nulled on whichever feature holds it, and
    /// that feature's class must be editable. With ParentIsParent the column sits on this feature;
    /// with ParentIsChild it sits on the grandparent feature.
    /// </summary>
    private void RemoveFeature_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent && !this.StructureNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(string.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable, this.StructureNode.FeatureClass.Caption));
        if (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !this.StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(string.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable, this.StructureNode.ParentNode.FeatureClass.Caption));
        Feature feature = null;
        // The expected layout is feature node, then class node, then this node. Nothing is changed
        // unless the grandparent is a feature node.
        if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode) this.Parent.Parent).IsFeature)
        {
          feature = ((BaseViewNode) this.Parent.Parent).Feature;
          switch (this.StructureNode.RelationType)
          {
            case WfStructureNodeRelationType.ParentIsParent:
              this.Feature.Attributes[this.StructureNode.ParentRelation.ChildColumnName].Value = null;
              Feature f = this.Feature;
              // UpdateFeature takes the feature by ref, hence the local copy.
              this.Feature.FeatureClass.UpdateFeature(ref f);
              break;
            case WfStructureNodeRelationType.ParentIsChild:
              if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode) this.Parent.Parent).IsFeature)
              {
                feature.Attributes[this.StructureNode.ParentRelation.ChildColumnName].Value = null;
                feature.FeatureClass.UpdateFeature(ref feature);
                break;
              }
              break;
          }
          // Rebuilds this structure node's class node under the grandparent, so the unlinked entry
          // disappears from the view. With NoRelation no case matches, but the rebuild still runs.
          this.StructureNode.BuildTreeView(feature, (BaseViewNode) this.Parent.Parent);
        }
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.RemoveFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void DelFeature_Click(object sender, EventArgs e)
    {
      try
      {
        // "No" is the default button, so pressing Enter does not delete.
        if (MessageBox.Show(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.AskToDeleteFeatureAndChilds, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
          return;
        // Map redraws caused by the deletions are bundled until the using block ends.
        using (this.document.Map.InitiateDrawBurst())
        {
          bool deleted = this.DeleteFeatures();
          // With a relation, the branch under the grandparent is rebuilt whether or not deletion
          // succeeded, which also restores the view after a refusal. This assumes
          // this.Parent.Parent exists. For a node without a relation, a successful delete rebuilds
          // an empty root tree and a refused one reselects the feature.
          if (this.StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
          {
            BaseViewNode parent = (BaseViewNode) this.Parent.Parent;
            Feature parentFeature = null;
            if (parent.IsFeature)
              parentFeature = parent.Feature;
            this.StructureNode.BuildTreeView(parentFeature, parent);
          }
          else if (deleted)
            this.StructureNode.BuildTreeView(null, null);
          else
            this.StructureNode.SelectObject(this.Feature);
        }
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Same action as ShowDialog, wired to the menu.
    /// </summary>
    private void ShowDialog_Click(object sender, EventArgs e)
    {
      this.document.Dialogs.Item(this.Feature.FeatureClass).Show(this.Feature);
    }
  }
}
