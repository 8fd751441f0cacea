/*
 * Represents one feature of the compound child class as a blue tree node labelled with its FID. It
 * adds its own feature to feature lists, and pairs that FID with each check from the structure
 * node's CompoundChildFeatureChecks, while recursing into its children. Its context menu deletes
 * the feature and then rebuilds the branch from the grandparent node, shows the attribute dialog,
 * or highlights the feature.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map.MapLogic;


namespace BELDERIX.IM.CH.ObjectWorkflows
{
  public sealed class CompoundChildFeatureViewNode : BaseViewNode
  {
    private Document document;

    // Constructors
    public CompoundChildFeatureViewNode(WfCompoundNode structurenode, Document doc, Feature f) :
      base(structurenode, f)
    {

      document = doc;
      // Rejects features of any other class, so all later code can treat Feature as a compound
      // child feature.
      if (f.FeatureClass != structurenode.FeatureClass.CompoundChildFeatureClass)
        throw new ArgumentException(Properties.Resources.InvalidFeature);

      ForeColor = Color.Blue;

      ImageKey = "LineString";
      SelectedImageKey = "LineString";
      // For example FID 42 is shown as "FID: 42".
      Text = "FID: " + f.FID.ToString();

      ContextMenuStrip = new ContextMenuStrip();
      BuildContextMnu();
    }

    // Properties
    public override bool IsFeature
    {
      get { return true; }
    }

    // Functions
    public override bool DeleteFeatures()
    {
      return true;
    }

    /// <summary>
    /// Returns only its own feature, so the class node's GetFeatures collects one FID per child
    /// feature node.
    /// </summary>
    public override FeatureList GetFeatures()
    {
      return new FeatureList(Feature);
    }

    public override FeatureList GetAllFeatures()
    {
      FeatureList fl = new FeatureList(Feature);
      foreach (BaseViewNode n in Nodes)
      {
        fl.AddRange(n.GetAllFeatures());
      }
      return fl;
    }

    /// <summary>
    /// Delegates to the parent node, so under a class node this returns the feature above that
    /// class node, or null at the root.
    /// </summary>
    public override Feature GetParentFeature()
    {
      Feature f = null;
      if (Parent != null)
      {
        f = ((BaseViewNode)Parent).GetParentFeature();
      }
      return f;
    }

    public override void ShowDialog()
    {
      document.Dialogs.Item(Feature.FeatureClass).Show(Feature);
    }

    /// <summary>
    /// For example three configured checks give three pairs sharing this FID, followed by the pairs
    /// of all child nodes.
    /// </summary>
    public override List<FeatureChecks.FeatureCheckPair> GetFeatureChecks()
    {
      List<FeatureChecks.FeatureCheckPair> fcs = new List<FeatureChecks.FeatureCheckPair>();
      foreach (FeatureChecks.FeatureCheck fc in ((WfCompoundNode)StructureNode).CompoundChildFeatureChecks)
      {
        fcs.Add(new FeatureChecks.FeatureCheckPair(Feature.FID, fc));
      }
      foreach (BaseViewNode n in Nodes)
      {
        fcs.AddRange(n.GetFeatureChecks());
      }
      return fcs;
    }

    private void BuildContextMnu()
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DeleteFeature, null, DelFeature_Click, "delete"));
      ContextMenuStrip.Items["delete"].Image = IconAsImage.DeleteFeature;
      ContextMenuStrip.Items.Add(new ToolStripSeparator());
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.ShowDlgForm, null, ShowDialog_Click, "show"));
      ContextMenuStrip.Items["show"].Image = IconAsImage.Attributes;
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.HighlightFeature, null, Highlight_Click, "highlight"));
      ContextMenuStrip.Items["highlight"].Image = IconAsImage.HighlightFeature;
    }

    // Events
    private void Highlight_Click(object sender, EventArgs e)
    {
      // Highlighting happens only when the map reports a connection; otherwise the click does
      // nothing.
      if (document.Map.IsConnected(true))
        document.Map.HighlightFeatures(new long[] { Feature.FID }, HighlightModes.Show, false);
    }

    private void DelFeature_Click(object sender, EventArgs e)
    {
      try
      {
        if (MessageBox.Show(Properties.Resources.AskToDeleteFeature,
                            Properties.Resources.DeleteFeature, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          using (document.Map.InitiateDrawBurst())
          {
            Feature.FeatureClass.DeleteFeature(Feature.FID);
          }
          // The rebuild targets Parent.Parent, the node above the grouping class node, matching
          // the class node's own rebuild calls, which use its Parent.
          Feature pFeat = GetParentFeature();
          ((WfCompoundNode)StructureNode).BuildCompoundSubTree(pFeat, (BaseViewNode)Parent.Parent);
        }
      }
      catch (ApplicationException aEx)
      {
        MessageBox.Show(aEx.Message, Properties.Resources.DeleteFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

    }

    private void ShowDialog_Click(object sender, EventArgs e)
    {
      ShowDialog();
    }
  }
}
