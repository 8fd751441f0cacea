/*
 * Shows a label feature class as a tree node in a workflow structure view. The node holds no
 * feature of its own and gathers the features, checks and deletions of its child nodes. Its
 * context menu creates labels for the parent feature, deletes, highlights, shows the attribute
 * dialog, selects objects and picks a reference row. The menu is built once in the constructor,
 * and each time it opens its items are re-enabled from the current parent and child state. After a
 * create or delete, the structure node rebuilds the subtree from the parent feature.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map.MeasuringUnitOptions;

using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;


namespace BELDERIX.IM.CH.ObjectWorkflows {
  public sealed class LabelFClassViewNode : BaseViewNode {
    /// <summary>
    /// Provides the dialogs, the map interaction and the connection's reference rows that the menu
    /// handlers use.
    /// </summary>
    private Autodesk.Map.IM.Forms.Document document;

    #region "Construc/Destruct"
    public LabelFClassViewNode(WfStructureNode structurenode, Autodesk.Map.IM.Forms.Document doc, string imagekey)
      : base(structurenode) {
      // Only label feature classes are accepted; any other class type aborts construction with an
      // ArgumentException.
      if (structurenode.FeatureClass.Type != FeatureClassType.Label)
        throw new ArgumentException(Properties.Resources.InvalidFClass);

      ImageKey = imagekey;
      SelectedImageKey = imagekey;
      Text = StructureNode.FeatureClass.Caption;
      document = doc;
      ContextMenuStrip = new ContextMenuStrip();
      // Must stay after the document is assigned, because building the menu reads the reference
      // rows through the document.
      BuildContextMnu();
    }
    #endregion

    #region "Properties"
    /// <summary>
    /// Always false, so parents and GetFeatures treat this node as a container rather than as a
    /// feature.
    /// </summary>
    public override bool IsFeature {
      get { return false; }
    }
    #endregion

    #region "Public Methods"
    /// <summary>
    /// Deletion stops at the first child that fails, and children already deleted stay deleted.
    /// With no children it returns true.
    /// </summary>
    public override bool DeleteFeatures() {
      if (!StructureNode.FeatureClass.ModifiableInSelectedJob) {
        MessageBox.Show(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption),
          Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      
      //Alle Untergeordneten löschen (alle Nodes und ihre Features)
      foreach (BaseViewNode node in Nodes) {
        if (!node.DeleteFeatures())
          return false;
      }
      return true;
    }
    /// <summary>
    /// Collects only from direct children that are features, so features below nested container
    /// nodes are left out. GetAllFeatures below recurses through every child instead.
    /// </summary>
    public override FeatureList GetFeatures() {
      FeatureList fl = new FeatureList();
      foreach (BaseViewNode node in Nodes) {
        if (node.IsFeature)
          fl.AddRange(node.GetFeatures());
      }
      return fl;
    }
    public override FeatureList GetAllFeatures() {
      FeatureList fl = new FeatureList();
      foreach (BaseViewNode node in Nodes) {
        fl.AddRange(node.GetAllFeatures());
      }
      return fl;
    }
    /// <summary>
    /// Returns null when the node has no parent or when the parent is itself a container node.
    /// </summary>
    public override Feature GetParentFeature() {
      Feature feat = null;
      if (Parent != null && ((BaseViewNode)Parent).IsFeature)
        feat = ((BaseViewNode)Parent).Feature;
      return feat;
    }
    public override void ShowDialog() {
      // Opens the class's attribute dialog on the FIDs of the direct child features only.
      document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFeatures().FIDs);
    }
    public override List<FeatureCheckPair> GetFeatureChecks() {
      List<FeatureCheckPair> list = new List<FeatureCheckPair>();
      foreach (BaseViewNode node in Nodes) {
        list.AddRange(node.GetFeatureChecks());
      }
      return list;
    }
    #endregion

    #region "Private Methods"
    /// <summary>
    /// Several items get fixed names ("delete", "highlight", "show", "select", "reference") that
    /// later code looks up by name, so renaming them breaks the enable and check logic. Only active
    /// label definitions get a create item, each tagged with its LabelDef.
    /// </summary>
    private void BuildContextMnu() {
      //Label erstellen
      foreach (LabelDef lblDef in StructureNode.FeatureClass.LabelDefinitions) {
        if (lblDef.Active) {
          int index = ContextMenuStrip.Items.Add(new ToolStripMenuItem(string.Format(Properties.Resources.CreateLbl, lblDef.Name), null, new EventHandler(this.CreateLbl_Click), "lbldef" + lblDef.ID.ToString()));
          ContextMenuStrip.Items[index].Tag = lblDef;
          ContextMenuStrip.Items[index].Image = IconAsImage.CreateLabelFeature;
        }
      }
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DeleteFeatures, null, new EventHandler(this.DelFeatures_Click), "delete"));
      ContextMenuStrip.Items["delete"].Image = IconAsImage.DeleteFeature;
      ContextMenuStrip.Items.Add(new ToolStripSeparator());
      //Referenzsätze
      ToolStripMenuItem refMenu = new ToolStripMenuItem(Properties.Resources.RefRecords, null, null, "reference");
      ContextMenuStrip.Items.Add(refMenu);
      //Anzeigen
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.ShowDlgForm, null, new EventHandler(this.ShowDialog_Click), "show"));
      ContextMenuStrip.Items["show"].Image = IconAsImage.Attributes;
      //Hervorheben
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.HighlightFeatures, null, new EventHandler(this.Highlight_Click), "highlight"));
      ContextMenuStrip.Items["highlight"].Image = IconAsImage.HighlightFeature;
      ContextMenuStrip.Items.Add(new ToolStripSeparator());
      //Selektieren
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.SelectObject, null, new EventHandler(this.SelectObject_Click), "select"));
      ContextMenuStrip.Items["select"].Image = IconAsImage.SelectFeature;

      ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.nodeContextMnu_Opening);


      //MenüItems für Referenzsätze
      refMenu.DropDownItems.Add(new ToolStripMenuItem(Properties.Resources.NoRefRecord, null, new EventHandler(this.SelectRefRow_Click), "norefrow"));
      // Reference rows are read once at construction, so rows added later show only after the node
      // is rebuilt.
      foreach(ReferenceRow row in document.Connection.ReferenceRows[StructureNode.FeatureClass]) {
        ToolStripMenuItem item = new ToolStripMenuItem(row.Name, null, new EventHandler(this.SelectRefRow_Click), "refrow_" + row.Name);
        item.Tag = row;
        refMenu.DropDownItems.Add(item);
      }
    }
    /// <summary>
    /// Create items are found by their LabelDef tag. They are enabled only when the parent is a
    /// feature and either the relation is not ParentIsChild or no child features exist yet. For
    /// example, ParentIsChild with one existing label disables them. Delete and highlight need at
    /// least one child feature.
    /// </summary>
    private void EnableDisableContextMnuItems() {
      //Erstellen
      if (HasParent && ((BaseViewNode)Parent).IsFeature &&
        (StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild || !HasChildFeatures())) {
        foreach (ToolStripItem item in ContextMenuStrip.Items) {
          if (item.Tag != null && item.Tag.GetType() == typeof(LabelDef))
            item.Enabled = true;
        }
      } else {
        foreach (ToolStripItem item in ContextMenuStrip.Items) {
          if (item.Tag != null && item.Tag.GetType() == typeof(LabelDef))
            item.Enabled = false;
        }
      }
      //Löschen
      if (HasChildFeatures()) {
        ContextMenuStrip.Items["delete"].Enabled = true;
        ContextMenuStrip.Items["highlight"].Enabled = true;
      } else {
        ContextMenuStrip.Items["delete"].Enabled = false;
        ContextMenuStrip.Items["highlight"].Enabled = false;
      }
    }
    private void SetContextMnuRefRowChecked() {
      ReferenceRow selRow = document.Connection.ReferenceRows.GetSelectedRow(this.StructureNode.FeatureClass);
      foreach (ToolStripMenuItem item in ((ToolStripMenuItem)ContextMenuStrip.Items["reference"]).DropDownItems) {
        // Tags are compared by reference. A null selected row matches the untagged "no reference"
        // item, which then gets the opened icon.
        if ((ReferenceRow)item.Tag == selRow) {
          item.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.GetIcon(IconNames.ReferenceRowOpened).ToBitmap();
        } else {
          item.Image = null;
        }
      }
    }
    /// <summary>
    /// Lets the user pick any feature on the map. A null class is treated as nothing chosen, and a
    /// feature of another class is rejected with an error. Either case returns null.
    /// </summary>
    private Feature SelectFeatureFromGraphics() {
      Feature feat;
      FeatureClass fClass;
      int files, fileIndex;
      document.Map.ChooseFeature(string.Format(Properties.Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.Caption), out feat, out fClass, out files, out fileIndex);
      if (fClass == null)
        return null;
      if (fClass != StructureNode.FeatureClass) {
        MessageBox.Show(string.Format(Properties.Resources.WrongSelectedFeature, fClass.Caption), 
          Properties.Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return null;
      }
      return feat;
    }
    /// <summary>
    /// After the user confirms, takes the current record of the class's dialog. Returns null on
    /// cancel or when the dialog holds no record.
    /// </summary>
    private Feature SelectFeatureFromDialog() {
      Feature feat = null;
      if (MessageBox.Show(Properties.Resources.SelectAFeatureFromDlg, Properties.Resources.SelectFeature,
      MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
        if (document.Dialogs.Item(StructureNode.FeatureClass).Record.Count > 0) {
          feat = StructureNode.FeatureClass.GetFeature(document.Dialogs.Item(StructureNode.FeatureClass).Record.Fid());
        }
      }
      return feat;
    }
    #endregion

    #region "Event Handler"
    /// <summary>
    /// Refreshes enable states and the reference check mark on every open, because parent and
    /// children can change between openings.
    /// </summary>
    private void nodeContextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
      EnableDisableContextMnuItems();
      SetContextMnuRefRowChecked();
    }
    private void SelectRefRow_Click(object sender, EventArgs e) {
      ReferenceRow selRow = (ReferenceRow)((ToolStripMenuItem)sender).Tag;
      if (selRow == null) {
        document.Connection.ReferenceRows.DeleteSelection(this.StructureNode.FeatureClass);
      } else {
        document.Connection.ReferenceRows.SelectReferenceRow(selRow);
      }
    }
    private void CreateLbl_Click(object sender, EventArgs e) {
      try {
        // Thrown as an ApplicationException so the catch below shows it as an error box.
        if (!StructureNode.FeatureClass.ModifiableInSelectedJob) {
          throw (new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption)));
        }
        LabelDef lblDef = (LabelDef)((ToolStripItem)sender).Tag;
        Feature parentFeat = GetParentFeature();
        Feature newFeat = null;
        // Without a parent feature there is nothing to attach the label to, so the handler ends
        // silently, as it also does when the map is disconnected or the point or orientation
        // prompt is cancelled.
        if (parentFeat == null)
          return;

        if (lblDef.UserSelectsPosition) {
          if (!document.Map.IsConnected(true)) {
            return;
          }
          Autodesk.Map.IM.Graphic.Point pos = document.Map.GetPoint(Properties.Resources.SelectPosition);
          if (pos == null) {
            return;
          }
          // The connection's default orientation is the starting value that GetOrientation can
          // change through the ref argument.
          double azimuth = document.Connection.DefaultOrientation;
          MeasuringUnitDoubleOption orientationOption = new MeasuringUnitDoubleOption(document.Connection.GetUnit(MeasuringUnitType.Direction), document.Connection.DefaultOrientation);
          if (!document.Map.GetOrientation(Properties.Resources.SelectOrientation, pos, orientationOption, ref azimuth)) {
            return;
          }
          // The azimuth is converted from the connection's direction unit into decimal degrees
          // before the label is inserted at the picked point.
          newFeat = parentFeat.FeatureClass.InsertLabelFeature(parentFeat.FID, lblDef, pos.X, pos.Y,
            Conversion.BetweenAzimuths(azimuth, document.Connection.GetUnit(MeasuringUnitType.Direction), Math.PI / 2, MeasuringUnit.DegreeDecimal, 0));
        } else {
          newFeat = parentFeat.FeatureClass.InsertLabelFeature(parentFeat.FID, lblDef);
        }
        // Rebuilds the parent's subtree so the new label appears, which can replace this node.
        StructureNode.BuildTreeView(parentFeat, (BaseViewNode)Parent);

        //Sachdatendialog anzeigen
        if (newFeat != null && StructureNode.ShowDlgAfterCreateFeature) {
          document.Dialogs.Item(StructureNode.FeatureClass).Show(newFeat);
        }
      } catch (ApplicationException ex) {
        MessageBox.Show(ex.Message, Properties.Resources.InsertLbl, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void ShowDialog_Click(object sender, EventArgs e) {
      ShowDialog();
    }
    private void DelFeatures_Click(object sender, EventArgs e) {
      if (MessageBox.Show(Properties.Resources.AskToDeleteFeatureAndChilds, Properties.Resources.DeleteFeatures,
        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK) {
        try {
          // The draw burst groups the map updates of the whole recursive deletion; the tree is
          // rebuilt after it ends.
          using (document.Map.InitiateDrawBurst()) {
            DeleteFeatures();
          }
          BaseViewNode parentNode = (BaseViewNode)Parent;
          StructureNode.BuildTreeView(parentNode.Feature, parentNode); //neu einlesen
        }
        catch (ApplicationException ex) {
          MessageBox.Show(ex.Message, Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    private void Highlight_Click(object sender, EventArgs e) {
      // Flashes only the direct child features, and the highlight does not persist.
      document.Map.HighlightFeatures(GetFeatures(), HighlightModes.FlashSelectionNonPersisting, false);
    }
    private void SelectObject_Click(object sender, EventArgs e) {
      try {
        Feature feat = null;
        // Attribute tables have no geometry to click on, so they, like a disconnected map, fall
        // back to picking from the dialog.
        if (!StructureNode.FeatureClass.IsAttributeTable && document.Map.IsConnected(false)) {
          feat = SelectFeatureFromGraphics();
        } else {
          feat = SelectFeatureFromDialog();
        }
        if (feat != null) {
          // A feature is handed on only when one was actually chosen; a cancel or a wrong class
          // leaves the tree unchanged.
          StructureNode.SelectObject(feat);
        }
      } catch (ApplicationException ex) {
        MessageBox.Show(ex.Message, Properties.Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion
  }
}
