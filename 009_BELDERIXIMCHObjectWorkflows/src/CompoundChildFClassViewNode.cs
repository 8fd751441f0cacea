/*
 * Shows the compound-child feature class of a workflow structure node as a tree node that groups
 * its child feature nodes. It gathers their features and feature checks, and offers a context menu
 * to digitize or create child features, delete, highlight, show the attribute dialog, pick a
 * reference row, or select the owning object. The menu is built once in the constructor, and each
 * time it opens, item states and the reference-row check mark are recomputed. After a create or
 * delete, the structure node's BuildCompoundSubTree is called with the parent feature and parent
 * node to rebuild this branch of the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map.MapLogic;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
  public sealed class CompoundChildFClassViewNode : BaseViewNode
  {
    /// <summary>
    /// Set once in the constructor; every handler reaches the map, the dialogs and the reference
    /// rows through it.
    /// </summary>
    private Document document;

    //Constructors
    public CompoundChildFClassViewNode(WfStructureNode structurenode, Document doc, string imagekey)
      : base(structurenode)
    {

      // Must be assigned before BuildContextMnu, which reads document.Connection.ReferenceRows to
      // fill the reference submenu.
      document = doc;

      ImageKey = imagekey;
      SelectedImageKey = imagekey;
      // Shows the caption of the compound child class, not of the structure node's own feature
      // class.
      Text = StructureNode.FeatureClass.CompoundChildFeatureClass.Caption;

      // The strip must exist before BuildContextMnu adds items to it and looks them up by key.
      ContextMenuStrip = new ContextMenuStrip();
      BuildContextMnu();

    }

    //Properties
    public override bool IsFeature
    {
      // Marks this as a grouping node; GetParentFeature on this node and
      // EnableDisableContextMnuItems test the parent's IsFeature to tell feature nodes from
      // grouping nodes.
      get { return false; }
    }

    //Functions
    public override bool DeleteFeatures()
    {
      return true;
    }

    /// <summary>
    /// Only children reporting IsFeature contribute, each adding its own list; a child feature node
    /// yields just its single feature, so two feature children give two features and no children
    /// give an empty list.
    /// </summary>
    public override FeatureList GetFeatures()
    {
      FeatureList fl = new FeatureList();
      foreach (BaseViewNode n in Nodes)
      {
        if (n.IsFeature)
          fl.AddRange(n.GetFeatures());
      }

      return fl;
    }

    /// <summary>
    /// Unlike GetFeatures, it asks every child regardless of IsFeature, and each child adds its
    /// nested features too.
    /// </summary>
    public override FeatureList GetAllFeatures()
    {
      FeatureList fl = new FeatureList();
      foreach (BaseViewNode n in Nodes)
      {
        fl.AddRange(n.GetAllFeatures());
      }
      return fl;
    }

    /// <summary>
    /// Returns the parent node's feature only when the parent is a feature node; at the tree root
    /// or under a grouping node it is null, and that null is then passed on to digitizing and
    /// subtree rebuilding.
    /// </summary>
    public override Feature GetParentFeature()
    {
      Feature f = null;
      if (Parent != null && ((BaseViewNode)Parent).IsFeature)
      {
        f = ((BaseViewNode)Parent).Feature;
      }
      return f;
    }

    public override void ShowDialog()
    {
      // Opens the compound child class dialog limited to the FIDs of the direct feature children.
      document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Show(GetFeatures().FIDs);
    }

    /// <summary>
    /// This node adds no checks of its own; it only concatenates those of all children.
    /// </summary>
    public override List<FeatureChecks.FeatureCheckPair> GetFeatureChecks()
    {
      List<FeatureChecks.FeatureCheckPair> fcs = new List<FeatureChecks.FeatureCheckPair>();
      foreach (BaseViewNode n in Nodes)
      {
        fcs.AddRange(n.GetFeatureChecks());
      }
      return fcs;
    }

    /// <summary>
    /// The string keys given here are how EnableDisableContextMnuItems and
    /// SetContextMnuRefRowChecked find the items, so a key change must be made in all three places.
    /// </summary>
    private void BuildContextMnu()
    {
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DigitizeFeature, null, DigitizeFeature_Click, "digitize"));
      ContextMenuStrip.Items["digitize"].Image = IconAsImage.Digitize;
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.CreateFromGeom, null, CreateFeatureFromEntity_Click, "createfromnative"));
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DeleteFeatures, null, DelFeatures_Click, "delete"));
      ContextMenuStrip.Items["delete"].Image = IconAsImage.DeleteFeature;
      ContextMenuStrip.Items.Add(new ToolStripSeparator());
      // Has no click handler; it only holds the reference-row submenu.
      ToolStripMenuItem refRowMI = new ToolStripMenuItem(Properties.Resources.RefRecords, null, null, "reference");
      ContextMenuStrip.Items.Add(refRowMI);
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.ShowDlgForm, null, ShowDialog_Click, "show"));
      ContextMenuStrip.Items["show"].Image = IconAsImage.Attributes;
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.HighlightFeatures, null, Highlight_Click, "highlight"));
      ContextMenuStrip.Items["highlight"].Image = IconAsImage.HighlightFeature;
      ContextMenuStrip.Items.Add(new ToolStripSeparator());
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.SelectObject, null, SelectObject_Click, "select"));
      ContextMenuStrip.Items["select"].Image = IconAsImage.SelectFeature;

      // The handler runs before every display, so enabled states and check marks reflect the tree
      // at that moment.
      ContextMenuStrip.Opening += new CancelEventHandler(nodeContextMnu_Opening);

      // This entry has no Tag, so SelectRefRow_Click reads null and clears the selection.
      refRowMI.DropDownItems.Add(new ToolStripMenuItem(Properties.Resources.NoRefRecord, null, SelectRefRow_Click, "norefrow"));
      // One entry per reference row of the compound child class as known at construction; the list
      // is not rebuilt when the menu opens.
      foreach (ReferenceRow rr in document.Connection.ReferenceRows[StructureNode.FeatureClass.CompoundChildFeatureClass])
      {
        // The Tag keeps the row itself so the click handler and the check-mark code can compare
        // rows directly.
        ToolStripMenuItem tmi = new ToolStripMenuItem(rr.Name, null, SelectRefRow_Click, "refrow_" + rr.Name);
        tmi.Tag = rr;
        refRowMI.DropDownItems.Add(tmi);
      }
    }

    /// <summary>
    /// Digitize and create are enabled at the root, or under a feature parent unless the relation
    /// is ParentIsChild and HasChildFeatures is true; for example ParentIsChild with existing
    /// children disables both, and a grouping parent always disables them. Delete and highlight
    /// follow HasChildFeatures alone.
    /// </summary>
    private void EnableDisableContextMnuItems()
    {
      if (!HasParent || (HasParent && ((BaseViewNode)Parent).IsFeature && (!(StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && HasChildFeatures()))))
      {
        ContextMenuStrip.Items["digitize"].Enabled = true;
        ContextMenuStrip.Items["createfromnative"].Enabled = true;
      }
      else
      {
        ContextMenuStrip.Items["digitize"].Enabled = false;
        ContextMenuStrip.Items["createfromnative"].Enabled = false;
      }
      if (HasChildFeatures())
      {
        ContextMenuStrip.Items["delete"].Enabled = true;
        ContextMenuStrip.Items["highlight"].Enabled = true;
      }
      else
      {
        ContextMenuStrip.Items["delete"].Enabled = false;
        ContextMenuStrip.Items["highlight"].Enabled = false;
      }
    }

    /// <summary>
    /// The entry whose Tag equals the selected row gets a green check, all others lose their image;
    /// when GetSelectedRow gives null, the untagged entry matches.
    /// </summary>
    private void SetContextMnuRefRowChecked()
    {
      ReferenceRow rr = document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass.CompoundChildFeatureClass);

      foreach (ToolStripMenuItem tmi in ((ToolStripMenuItem)ContextMenuStrip.Items["reference"]).DropDownItems)
      {
        if ((ReferenceRow)tmi.Tag == rr)
          tmi.Image = Icons.GetIcon(IconNames.CheckedGreen).ToBitmap();
        else
          tmi.Image = null;
      }
    }

    /// <summary>
    /// Asks the user to pick a feature on the map; returns null when no class comes back, or after
    /// an error box when the feature belongs to another class.
    /// </summary>
    private Feature SelectFeatureFromGraphics()
    {
      Feature f;
      FeatureClass fc;
      int sublayerID;
      int subtypeID;

      document.Map.ChooseFeature(String.Format(Properties.Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.CompoundChildFeatureClass.Caption), out f, out fc, out sublayerID, out subtypeID);

      if (fc == null)
        return null;
      else if (fc != StructureNode.FeatureClass.CompoundChildFeatureClass)
      {
        MessageBox.Show(String.Format(Properties.Resources.WrongSelectedFeature, fc.Caption), Properties.Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return null;
      }
      return f;
    }

    /// <summary>
    /// Used when the map is not connected: after OK it takes the current record of the compound
    /// child class dialog, and returns null on Cancel or when that dialog holds no records.
    /// </summary>
    private Feature SelectFeatureFromDialog()
    {
      Feature f = null;
      if (MessageBox.Show(Properties.Resources.SelectAFeatureFromDlg,
                          Properties.Resources.SelectFeature, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
      {
        if (document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Record.Count > 0)
          f = StructureNode.FeatureClass.CompoundChildFeatureClass.GetFeature(document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Record.Fid());
      }
      return f;
    }

    // Events
    private void nodeContextMnu_Opening(object sender, CancelEventArgs e)
    {
      // Enable/Disable Menu Items
      EnableDisableContextMnuItems();

      // Set RefRow Checked Items
      SetContextMnuRefRowChecked();
    }

    /// <summary>
    /// Both the untagged entry and every row entry share this handler.
    /// </summary>
    private void SelectRefRow_Click(object sender, EventArgs e)
    {
      ReferenceRow rr = (ReferenceRow)((ToolStripMenuItem)sender).Tag;
      if (rr == null)
        document.Connection.ReferenceRows.DeleteSelection(StructureNode.FeatureClass.CompoundChildFeatureClass);
      else
        document.Connection.ReferenceRows.SelectReferenceRow(rr);
    }

    /// <summary>
    /// The modifiability check comes first and reports an error box; a map that is not connected
    /// only makes the method return without a message.
    /// </summary>
    private void DigitizeFeature_Click(object sender, EventArgs e)
    {
      try
      {
        if (!StructureNode.FeatureClass.CompoundChildFeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(BELDERIX.IM.CH.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.CompoundChildFeatureClass.Caption));

        if (!document.Map.IsConnected(true))
          return;

        // The multiple-features flag is passed negated here, unlike in
        // CreateFeatureFromEntity_Click, and the parent feature links the new features to their
        // owner.
        FeatureList secList = document.Map.DigitizeFeatures(StructureNode.FeatureClass.CompoundChildFeatureClass, StructureNode.FeatureClass.CompoundChildFeatureClass.Type,
                                                            String.Format(Properties.Resources.AskToDigitizeFeature, StructureNode.FeatureClass.CompoundChildFeatureClass.Caption), null,
                                                            !((WfCompoundNode)StructureNode).DigitizeMultipleCompoundChildFeatures, GetParentFeature());

        // Show dlg and build node tree if a feature was created
        if (secList != null && secList.Count > 0)
        {
          ((WfCompoundNode)StructureNode).BuildCompoundSubTree(GetParentFeature(), (BaseViewNode)Parent);
          // The rebuild runs first; the dialog then shows only the newly created FIDs, not every
          // child.
          if (((WfCompoundNode)StructureNode).ShowDlgAfterCreateCompoundChild)
            document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Show(secList.FIDs);
        }

      }
      catch (ApplicationException aEx)
      {
        // Only ApplicationException is reported here; other exceptions propagate out of the
        // handler.
        MessageBox.Show(aEx.Message, Properties.Resources.DigitizeFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Same flow as DigitizeFeature_Click, but builds features from geometry the user selects on
    /// the map.
    /// </summary>
    private void CreateFeatureFromEntity_Click(object sender, EventArgs e)
    {
      try
      {
        if (!StructureNode.FeatureClass.CompoundChildFeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(BELDERIX.IM.CH.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.CompoundChildFeatureClass.Caption));

        if (!document.Map.IsConnected(true))
          return;
        FeatureList secList = document.Map.InsertEntitiesFromGraphics(StructureNode.FeatureClass.CompoundChildFeatureClass, Properties.Resources.SelectGeomsFromGraphics,
                                                                      ((WfCompoundNode)StructureNode).DigitizeMultipleCompoundChildFeatures, GetParentFeature());

        // Show dlg and build node tree if a feature was created
        if (secList != null && secList.Count > 0)
        {
          ((WfCompoundNode)StructureNode).BuildCompoundSubTree(GetParentFeature(), (BaseViewNode)Parent);
          if (((WfCompoundNode)StructureNode).ShowDlgAfterCreateCompoundChild)
            document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Show(secList.FIDs);
        }
      }
      catch (ApplicationException aEx)
      {
        MessageBox.Show(aEx.Message, Properties.Resources.CreateFromGeom, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Cancel is the default button; after OK, only direct feature children are deleted, and with
    /// none nothing is deleted and the tree is not rebuilt.
    /// </summary>
    private void DelFeatures_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Properties.Resources.AskToDeleteFeature,
                          Properties.Resources.DeleteFeature, MessageBoxButtons.OKCancel,
                          MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
      {
        try
        {
          FeatureList secList = GetFeatures();
          if (secList != null && secList.Count > 0)
          {
            // The using block ends the draw burst before the subtree is rebuilt.
            using (document.Map.InitiateDrawBurst())
            {
              StructureNode.FeatureClass.CompoundChildFeatureClass.DeleteFeatures(secList.FIDs);
            }
            ((WfCompoundNode)StructureNode).BuildCompoundSubTree(GetParentFeature(), (BaseViewNode)Parent);
          }
        }
        catch (ApplicationException aEx)
        {
          MessageBox.Show(aEx.Message, Properties.Resources.DeleteFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void ShowDialog_Click(object sender, EventArgs e)
    {
      ShowDialog();
    }

    private void Highlight_Click(object sender, EventArgs e)
    {
      // Highlights the direct feature children; unlike the child node's highlight, no connection
      // check is made first.
      document.Map.HighlightFeatures(GetFeatures(), HighlightModes.Show, false);
    }

    /// <summary>
    /// Picks a compound child feature from the map when connected, otherwise from the dialog, then
    /// follows its FID_PARENT value to a feature of the structure node's own class and selects that
    /// object; a null FID_PARENT or a missing feature leaves the selection unchanged.
    /// </summary>
    private void SelectObject_Click(object sender, EventArgs e)
    {
      try
      {
        Feature ff = null;
        if (document.Map.IsConnected(false))
        {
          ff = SelectFeatureFromGraphics();
        }
        else
        {
          ff = SelectFeatureFromDialog();
        }
        if (ff != null && !ff.Attributes["FID_PARENT"].IsDBNull)
        {
          Feature f = StructureNode.FeatureClass.GetFeature(ff.Attributes["FID_PARENT"].ValueLong);
          if (f != null)
            StructureNode.SelectObject(f);
        }
      }
      catch (ApplicationException aEx)
      {
        MessageBox.Show(aEx.Message, Properties.Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
