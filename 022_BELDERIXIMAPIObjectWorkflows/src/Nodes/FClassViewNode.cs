using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Dialogs;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Map.PromptResults;

using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
  /// <summary>
  ///   Represents a tree node that manages features.
  /// </summary>
  public sealed class FClassViewNode : BaseViewNode
  {
    private Document document;

    #region Constructors

    /// <summary>
    ///   Creates a new tree node instant of <see cref="FClassViewNode" />.
    /// </summary>
    /// <param name="structurenode">Underlying structure node instant</param>
    /// <param name="doc">Map connector's document instant</param>
    /// <param name="imagekey">Image key that specify the image of a tree node</param>
    public FClassViewNode(WfStructureNode structurenode, Document doc, String imagekey)
      : base(structurenode)
    {
      ImageKey = imagekey;
      SelectedImageKey = imagekey;
      Text = StructureNode.FeatureClass.Caption;
      document = doc;

      ContextMenuStrip = new ContextMenuStrip();
      BuildContextMnu();
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    ///   Gets a Boolean value that indicates whether the node is a representation of a feature.
    /// </summary>
    public override Boolean IsFeature
    {
      get
      {
        // A class node groups features and never stands for one itself.
        return false;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    ///   Deletes all childnodes features.
    /// </summary>
    /// <returns>
    ///   A Boolean value that indicates whether all features of the node and childnodes has successfully deleted
    /// </returns>
    public override Boolean DeleteFeatures()
    {
      // Check if the feature class was activated by the user.
      if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
      {
        // Notify the user about the problem.
        MessageBox.Show(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption), Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // Nothing is deleted and child nodes are not visited when this class is read only.
        return false;
      }

      // Call for all childnodes the delete method.
      foreach (BaseViewNode nchld in this.Nodes)
        if (!nchld.DeleteFeatures())
          return false;

      return true;
    }

    /// <summary>
    ///   Gets all child features
    /// </summary>
    /// <returns>A list of features.</returns>
    public override FeatureList GetFeatures()
    {
      FeatureList result = new FeatureList();

      // Call for all childnodes the getfeatures method
      foreach (Object obj in Nodes)
      {
        BaseViewNode nchld = (BaseViewNode)obj;
        // Only direct feature children contribute; non-feature children and their subtrees are
        // skipped, unlike GetAllFeatures.
        if (nchld.IsFeature)
          result.AddRange(nchld.GetFeatures());
      }

      return result;
    }

    /// <summary>
    ///   Gets all features of this node and all child nodes and their child nodes...
    /// </summary>
    /// <returns>List of features.</returns>
    public override FeatureList GetAllFeatures()
    {
      FeatureList result = new FeatureList();

      foreach (BaseViewNode nchld in Nodes)
        result.AddRange(nchld.GetAllFeatures());

      return result;
    }

    /// <summary>
    ///   Gets the parent feature.
    /// </summary>
    /// <returns>The parent feature, or <see langword="null" /> if this node is a child of the root node</returns>
    public override Feature GetParentFeature()
    {
      Feature result = null;
      // The parent may be another class node, which has no feature, so null is returned then as
      // well.
      if ((Parent != null) && ((BaseViewNode)Parent).IsFeature)
        result = ((BaseViewNode)Parent).Feature;

      return result;
    }

    /// <summary>
    ///   Shows all features of this node in the feature class dialog.
    /// </summary>
    public override void ShowDialog()
    {
      document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFeatures().FIDs);
    }

    /// <summary>
    ///   Gets a list of feature check pairs.
    /// </summary>
    /// <returns>  A list of feature check pair.</returns>
    public override List<FeatureCheckPair> GetFeatureChecks()
    {
      List<FeatureCheckPair> result = new List<FeatureCheckPair>();
      foreach (BaseViewNode nchld in Nodes)
        result.AddRange(nchld.GetFeatureChecks());

      return result;
    }

    #endregion Methods

    #region Private

    // Builds the context menu
    private void BuildContextMnu()
    {
      //
      // Feature commands.
      //

      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.CreateFeature, null, new EventHandler(CreateFeature_Click), "create"));
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DigitizeFeature, null, new EventHandler(DigitizeFeature_Click), "digitize"));
      ContextMenuStrip.Items["digitize"].Image = TiffFactory.GetImage(TiffNames.PointAdd, true, false);
      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.CreateFromGeom, null, new EventHandler(CreateFeatureFromEntity_Click), "createfromnative"));

      // Attribute tables have no geometry, so only plain create is offered; map based classes are
      // digitized or built from drawing entities instead.
      if (StructureNode.FeatureClass.IsAttributeTable)
      {
        ContextMenuStrip.Items["create"].Visible = true;
        ContextMenuStrip.Items["digitize"].Visible = false;
        ContextMenuStrip.Items["createfromnative"].Visible = false;
      }
      else
      {
        ContextMenuStrip.Items["create"].Visible = false;
        ContextMenuStrip.Items["digitize"].Visible = true;
        ContextMenuStrip.Items["createfromnative"].Visible = true;
      }

      // Text and attribute classes cannot be built from a native drawing entity, whatever the
      // branch above set.
      if (StructureNode.FeatureClass.Type == FeatureClassType.Text || StructureNode.FeatureClass.Type == FeatureClassType.Attributes)
        ContextMenuStrip.Items["createfromnative"].Visible = false;

      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.AddFeature, null, new EventHandler(AddFeature_Click), "add"));

      // Without a relation there is no parent to link an existing feature to.
      if (StructureNode.RelationType == WfStructureNodeRelationType.NoRelation)
        ContextMenuStrip.Items["add"].Visible = false;

      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DeleteFeatures, null, new EventHandler(DelFeatures_Click), "delete"));
      ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.DeleteType, true, false);

      ContextMenuStrip.Items.Add(new ToolStripSeparator());

      //
      // Reference commands.
      //

      ToolStripMenuItem reference = new ToolStripMenuItem(Properties.Resources.RefRecords, null, null, "reference");
      ContextMenuStrip.Items.Add(reference);

      ContextMenuStrip.Items.Add(new ToolStripSeparator());

      //
      // Show commands
      //

      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.ShowDlgForm, null, new EventHandler(ShowDialog_Click), "show"));
      ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.List, true, false);

      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.HighlightFeatures, null, new EventHandler(Highlight_Click), "highlight"));
      ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.Highlight, true, false);
      if (StructureNode.FeatureClass.IsAttributeTable)
        ContextMenuStrip.Items["highlight"].Visible = false;

      ContextMenuStrip.Items.Add(new ToolStripSeparator());

      //
      // SelectObject
      //

      ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.SelectObject, null, new EventHandler(SelectObject_Click), "select"));
      ContextMenuStrip.Items["select"].Image = TiffFactory.GetImage(TiffNames.FormsField, true, false);

      // Enabled states and the reference check mark depend on the current tree and selection, so
      // they are recomputed each time the menu opens rather than once here.
      ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(nodeContextMnu_Opening);

      // This item has no Tag, so SelectRefRow_Click reads a null row and clears the class's
      // reference selection.
      ToolStripMenuItem noref = new ToolStripMenuItem(Properties.Resources.NoRefRecord, null, new EventHandler(SelectRefRow_Click), "norefrow");
      reference.DropDownItems.Add(noref);

      foreach (ReferenceRow refrow in document.Connection.ReferenceRows[StructureNode.FeatureClass])
      {
        // The item name is prefixed to keep it apart from the fixed "norefrow" key; the row itself
        // travels in Tag.
        ToolStripMenuItem rows = new ToolStripMenuItem(refrow.Name, null, new EventHandler(SelectRefRow_Click), "refrow_" + refrow.Name);
        rows.Tag = refrow;

        reference.DropDownItems.Add(rows);
      }
    }

    // Enable or disable context menu items
    private void EnableDisableContextMnuItems()
    {
      //
      // Features
      //

      if (!HasParent || (HasParent && ((BaseViewNode)Parent).IsFeature &&
        ((StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild) || !HasChildFeatures())))
      {
        ContextMenuStrip.Items["create"].Enabled = true;
        ContextMenuStrip.Items["digitize"].Enabled = true;
        ContextMenuStrip.Items["createfromnative"].Enabled = true;
      }
      else
      {
        ContextMenuStrip.Items["create"].Enabled = false;
        ContextMenuStrip.Items["digitize"].Enabled = false;
        ContextMenuStrip.Items["createfromnative"].Enabled = false;
      }

      // Adding an existing feature always needs a parent feature to link it to, so unlike create
      // it is never enabled at the root.
      if (HasParent && ((BaseViewNode)Parent).IsFeature &&
        ((StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild) || !HasChildFeatures()))
        ContextMenuStrip.Items["add"].Enabled = true;
      else
        ContextMenuStrip.Items["add"].Enabled = false;

      // Delete and highlight only make sense when child nodes hold features.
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

    // Resets the checked mark of each reference row menu item
    private void SetContextMnuRefRowChecked()
    {
      ReferenceRow row = document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass);

      ToolStripMenuItem refmenu = (ToolStripMenuItem)ContextMenuStrip.Items["reference"];
      foreach (ToolStripMenuItem ref_menu in refmenu.DropDownItems)
      {
        // The untagged "no reference" item matches when no row is selected, assuming
        // GetSelectedRow returns null in that case.
        if ((ReferenceRow)ref_menu.Tag == row)
          ref_menu.Image = AcMapThemeUtilMgd.AcMapTifImage.LoadFromResourceThemeAware(BELDERIX.API.Core.ImageResources.ImageFactory.GetResourceManager(),
            BELDERIX.API.Core.ImageResources.ImageNames.Hook_Check.ToString(), null, true);
        else
          ref_menu.Image = null;
      }
    }

    // Selects a feature from the map.
    private Feature SelectFeatureFromGraphics()
    {
      Feature resultFeature;
      FeatureClass resultFClass;
      Int32 resultInfo, resultError;

      document.Map.ChooseFeature(String.Format(Properties.Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.Caption), out resultFeature, out resultFClass, out resultInfo, out resultError);

      // A null class means the user picked nothing or cancelled.
      if (resultFClass == null)
        return null;

      // A feature of another class cannot be placed under this node, so the pick is rejected.
      if (resultFClass != StructureNode.FeatureClass)
      {
        MessageBox.Show(String.Format(Properties.Resources.WrongSelectedFeature, resultFClass.Caption), Properties.Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return null;
      }

      return resultFeature;
    }

    // Selects a feature from a dialog.
    private Feature SelectFeatureFromDialog()
    {
      Feature result = null;

      if (MessageBox.Show(Properties.Resources.SelectAFeatureFromDlg, Properties.Resources.SelectFeature, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
      {
        // Only the dialog's current record is taken; an empty dialog yields null and the caller
        // does nothing.
        if (document.Dialogs.Item(StructureNode.FeatureClass).Record.Count > 0)
          result = StructureNode.FeatureClass.GetFeature(document.Dialogs.Item(StructureNode.FeatureClass).Record.Fid());
      }

      return result;
    }

    // Builds the structure after created feature.
    private void HandleNewCreatedFeatures(FeatureList featurelist)
    {
      // Parent is read as a BaseViewNode and its Feature is dereferenced for ParentIsParent and
      // ParentIsChild, so those relations need a parent node that carries a feature.
      BaseViewNode parentnode = (BaseViewNode)Parent;

      for (Int32 ndx = 0; ndx < featurelist.Count; ndx++)
      {
        Feature newfeature = featurelist[ndx];

        // Maybe we adding a feature from another feature class.
        if (newfeature.FeatureClass != StructureNode.FeatureClass)
          continue;

        switch (StructureNode.RelationType)
        {
          case WfStructureNodeRelationType.NoRelation:
            break;

          case WfStructureNodeRelationType.ParentIsParent:
            // Set the relation
            newfeature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = parentnode.Feature.FID;
            // Save the feature to the database.
            StructureNode.FeatureClass.UpdateFeature(ref newfeature);
            break;

          case WfStructureNodeRelationType.ParentIsChild:
            // Set the relation
            parentnode.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = newfeature.FID;
            // Save the parent feature to the database.
            Feature parentfeature = parentnode.Feature;
            parentnode.Feature.FeatureClass.UpdateFeature(ref parentfeature);
            break;
        }
      }

      // Rebuild the structure
      if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
        StructureNode.BuildTreeView(parentnode.Feature, parentnode);
      else
        StructureNode.SelectObject(featurelist[0]);
    }

    // Gets the geometry type from the user
    private Boolean GetDigiType(ref FeatureClassType fclasstype)
    {
      // The keyword index follows the order of the array: 0 point, 1 line, 2 polygon; any other
      // result, such as a cancel, stops digitizing.
      switch (document.Map.GetKeyword(
        new MapPromptKeywordOptions(Properties.Resources.SelectGeometryType,
        new String[] { Properties.Resources.GeomTypePoint, Properties.Resources.GeomTypeLine, Properties.Resources.GeomTypePolygon })))
      {
        case 0:
          fclasstype = FeatureClassType.Point;
          return true;

        case 1:
          fclasstype = FeatureClassType.Line_;
          return true;

        case 2:
          fclasstype = FeatureClassType.Polygon;
          return true;

        default:
          return false;
      }
    }

    // Opening of the context menu for the node
    void nodeContextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      EnableDisableContextMnuItems();
      SetContextMnuRefRowChecked();
    }

    // Selects the referece row for the featureclass
    void SelectRefRow_Click(object sender, EventArgs e)
    {
      ReferenceRow row = (ReferenceRow)((ToolStripMenuItem)sender).Tag;

      if (row == null)
      {
        document.Connection.ReferenceRows.DeleteSelection(StructureNode.FeatureClass);
      }
      else
      {
        document.Connection.ReferenceRows.SelectReferenceRow(row);
      }
    }

    //
    // Feature commands.
    //

    // Creates a new feature.
    private void CreateFeature_Click(object sender, EventArgs e)
    {
      try
      {
        if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));

        // In ParentIsChild the parent row is written too, so the parent class must also be
        // editable.
        if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild &&
          !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));

        // Create the feature
        Feature newrow = StructureNode.FeatureClass.CreateFeature();

        // Save the feature to the database
        StructureNode.FeatureClass.InsertFeature(ref newrow);

        // Handles the relation
        HandleNewCreatedFeatures(new FeatureList(newrow));

        // Open dialog
        if (StructureNode.ShowDlgAfterCreateFeature)
          document.Dialogs.Item(StructureNode.FeatureClass).Show(newrow);
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.CreateFeature, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    // Digitize a new features.
    private void DigitizeFeature_Click(object sender, EventArgs e)
    {
      try
      {
        // Check if the feature class was activated by the user.
        if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));

        // Check if the the node is a child node and check if the parent node was activated by the user.
        if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild &&
          !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));

        // Check if the map control is connected to its COM server.
        if (!document.Map.IsConnected(true))
          return;

        // Get the feature class type.
        FeatureClassType fcType = StructureNode.FeatureClass.Type;
        // A custom class has no fixed geometry, so the user chooses it before digitizing.
        if (fcType == FeatureClassType.Custom)
        {
          if (!GetDigiType(ref fcType))
            return;
        }

        // Start the digitizing process.
        FeatureList features = null;
        features = document.Map.DigitizeFeatures(StructureNode.FeatureClass, fcType, String.Format(Properties.Resources.AskToDigitizeFeature, StructureNode.FeatureClass.Caption),
          null, !StructureNode.DigitizeMultipleFeatures);

        if ((features != null) && (features.Count > 0))
        {
          // Handles the relation
          HandleNewCreatedFeatures(features);

          // Open dialog
          if (StructureNode.ShowDlgAfterCreateFeature)
            document.Dialogs.Item(StructureNode.FeatureClass).Show(features.FIDs);
        }
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.DigitizeFeature, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    // Creates a new feature from a graphic entity.
    private void CreateFeatureFromEntity_Click(object sender, EventArgs e)
    {
      try
      {
        // Check if the feature class was activated by the user.
        if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));

        // Check if the the node is a child node and check if the parent node was activated by the user.
        if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild &&
          !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));

        // Check if the map control is connected to its COM server.
        if (!document.Map.IsConnected(true))
          return;

        FeatureList features = document.Map.InsertEntitiesFromGraphics(StructureNode.FeatureClass,
          Properties.Resources.SelectAGeomFromGraphics, !StructureNode.DigitizeMultipleFeatures);

        if ((features != null) && (features.Count > 0))
        {
          // Handles the relation
          HandleNewCreatedFeatures(features);

          // Open dialog
          if (StructureNode.ShowDlgAfterCreateFeature)
            document.Dialogs.Item(StructureNode.FeatureClass).Show(features.FIDs);
        }
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.CreateFromGeom, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    // Adds a feature to the node
    private void AddFeature_Click(object sender, EventArgs e)
    {
      try
      {
        // Adding in ParentIsParent writes the picked feature, while ParentIsChild writes only the
        // parent, so each relation checks the class it will modify.
        if ((StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent) && !StructureNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));

        if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild &&
          !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
          throw new ApplicationException(String.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));

        Feature newf = null;

        // IsConnected(true) here, unlike IsConnected(false) in SelectObject_Click; when the map is
        // unavailable the dialog's current record is used instead.
        if (!StructureNode.FeatureClass.IsAttributeTable && document.Map.IsConnected(true))
          newf = SelectFeatureFromGraphics();
        else
          newf = SelectFeatureFromDialog();

        if (newf != null)
          HandleNewCreatedFeatures(new FeatureList(newf));
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.AddFeature, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    //
    // Show commands
    //

    // Shows the dialog for the node.
    private void ShowDialog_Click(object sender, EventArgs e)
    {
      ShowDialog();
    }

    // Deletes all features of the node and all its child nodes.
    private void DelFeatures_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Properties.Resources.AskToDeleteFeatureAndChilds, Properties.Resources.DeleteFeatures, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
      {
        try
        {
          // The draw burst batches the map redraws of the recursive deletion into one.
          using (document.Map.InitiateDrawBurst())
            DeleteFeatures();

          // The tree is rebuilt from the parent, or from the root when there is none, because the
          // deleted feature nodes are now stale.
          Feature parentf = GetParentFeature();
          BaseViewNode parentn = null;
          if (Parent != null)
            parentn = (BaseViewNode)Parent;

          StructureNode.BuildTreeView(parentf, parentn);
        }
        catch (ApplicationException ex)
        {
          MessageBox.Show(ex.Message, Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
      }
    }

    // Highlights the features on the map.
    private void Highlight_Click(object sender, EventArgs e)
    {
      document.Map.HighlightFeatures(GetFeatures(), HighlightModes.Visible, false);
    }

    // Selects a feature manually as a new feature for the node.
    private void SelectObject_Click(object sender, EventArgs e)
    {
      try
      {
        Feature newobj = null;
        if (!StructureNode.FeatureClass.IsAttributeTable && document.Map.IsConnected(false))
          newobj = SelectFeatureFromGraphics();
        else
          newobj = SelectFeatureFromDialog();

        if (newobj != null)
          StructureNode.SelectObject(newobj);
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    #endregion Private
  }
}
