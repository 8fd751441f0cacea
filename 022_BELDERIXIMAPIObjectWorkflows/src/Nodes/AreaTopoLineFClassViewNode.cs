/*
 * Represents the line feature class of an area topology as a tree node whose child nodes hold that
 * class's features. The constructor takes the line class from the structure node's Topology and
 * builds a context menu. Each time the menu opens, it enables or disables items and marks the
 * selected reference row. The digitize, create-from-graphics and delete handlers change data, then
 * ask the WfAreaTopoNode to rebuild the topology subtree under this node's parent, passing the
 * parent's feature when there is one. Feature lists, dialogs and feature checks are gathered from
 * the child nodes.
 */
using System;
using System.Windows.Forms;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Data.Reference;
using BELDERIX.API.Core.ImageResources;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    public sealed class AreaTopoLineFClassViewNode : BaseViewNode
    {
        /// <summary>
        /// Host document, used for the map, the connection's reference rows and the feature
        /// dialogs.
        /// </summary>
        Autodesk.Map.IM.Forms.Document document;
        /// <summary>
        /// Line class of the structure node's topology; every menu action and dialog in this node
        /// works on it.
        /// </summary>
        Autodesk.Map.IM.Data.FeatureClass topoLineFClass;

        public AreaTopoLineFClassViewNode(WfStructureNode structurenode,Autodesk.Map.IM.Forms.Document doc) : base(structurenode)
        {            
            // The cast requires the structure node to be a WfAreaTopoNode, otherwise an
            // InvalidCastException is thrown. The class must be set before Text and
            // BuildContextMnu read it.
            topoLineFClass = ((WfAreaTopoNode) StructureNode).Topology.LineClass;
            // Must be assigned before BuildContextMnu, whose reference-row loop reads
            // document.Connection.
            this.document = doc;            

            this.ImageKey = "LineString";
            this.SelectedImageKey = "LineString";

            this.Text = topoLineFClass.Caption;

            // The strip has to exist before BuildContextMnu adds items to it. BaseViewNode.Clear
            // later disposes it.
            this.ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();         
        }

        #region PrivateMethods

        /// <summary>
        /// Items are added with string keys ("digitize", "delete", "reference", "show",
        /// "highlight"), and the other methods look them up by those keys, so renaming a key breaks
        /// those lookups.
        /// </summary>
        private void BuildContextMnu()
        {
            //create menu item structure
            //-Digitize Features
            //-Create Features from Graphics
            //-Delete Features
            //--------------------------
            //-Ref-Records
            //   > None
            //     Reference row names
            //--------------------------
            //-show
            //-highlight

            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DigitizeFeature, null,
               new System.EventHandler(DigitizeFeature_Click), "digitize"));
            this.ContextMenuStrip.Items["digitize"].Image = TiffFactory.GetImage(TiffNames.FM_DIGITIZE_FEATURES,
                true, false);

            // Unlike the other action items, this one is given no image.
            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.CreateFromGeom, null,
                new EventHandler(CreateFeatureFromEntity_Click), "createfromnative"));

            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures, null,
                new System.EventHandler(this.DelFeatures_Click), "delete"));
            this.ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.FM_DELETE_FEATURES, 
                true, false);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            // Has no click handler and serves only as the parent of the reference-row drop-down
            // items.
            ToolStripMenuItem refItem = new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.RefRecords,
                null, null, "reference");
            this.ContextMenuStrip.Items.Add(refItem);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.ShowDlgForm, 
                null, new System.EventHandler(this.ShowDialog_Click), "show"));
            this.ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.FM_SHOW_DIALOG,
                true, false);

            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.HighlightFeatures, 
                null, new System.EventHandler(Highlight_Click), "highlight"));
            this.ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.FM_HIGHLIGHT_FEATURE,
                true, false);
                       
            // Refreshes the enabled state and the reference bullet right before the menu is shown,
            // so both reflect the tree and selection at that moment.
            this.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(nodeContextMnu_Opening);

            // The "None" item gets no Tag, so its Tag stays null. SelectRefRow_Click treats that
            // as clearing the selection, and the bullet loop matches it when GetSelectedRow
            // returns null.
            refItem.DropDownItems.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.NoRefRecord,
                null, new EventHandler(SelectRefRow_Click), "norefrow"));

            // The row list is read only here, at construction. Rows added to the connection later
            // do not appear until a new node is built. Each item carries its ReferenceRow in Tag.
            foreach (ReferenceRow rr in document.Connection.ReferenceRows[this.topoLineFClass])
            {
                ToolStripMenuItem item = new ToolStripMenuItem(rr.Name, null, new EventHandler(SelectRefRow_Click), "refrow_" + rr.Name);
                item.Tag = rr;
                refItem.DropDownItems.Add(item);                
            }
        }

        /// <summary>
        /// Delete and highlight are usable only when at least one direct child is a feature node.
        /// Digitize, create and show stay enabled in every case.
        /// </summary>
        private void EnableDisableContextMnuItems()
        {
            if (HasChildFeatures())
            {
                this.ContextMenuStrip.Items["delete"].Enabled = true;
                ((ToolStripMenuItem)this.ContextMenuStrip.Items["highlight"]).Enabled = true;
            }
            else
            {
                this.ContextMenuStrip.Items["delete"].Enabled = false;
                ((ToolStripMenuItem)this.ContextMenuStrip.Items["highlight"]).Enabled = false;
            }
        }

        private void SetContextMnuRefRowChecked()
        {
            // The currently selected reference row for the line class is compared with each
            // drop-down item's Tag.
            ReferenceRow actRr = document.Connection.ReferenceRows.GetSelectedRow(this.topoLineFClass);           

            //mark the selected reference record with a bullet image
            foreach (ToolStripMenuItem item in ((ToolStripMenuItem) this.ContextMenuStrip.Items["reference"]).DropDownItems)
            {
                // Tags are compared with ==. The null Tag of "None" matches a null selection.
                if ((ReferenceRow)item.Tag == actRr)
                {
                    // Only the matching item gets the bullet image; every other item has its image
                    // cleared, so at most one mark stays visible when Tags are distinct.
                    item.Image = AcMapTifImage.LoadFromResourceThemeAware(BELDERIX.API.Core.ImageResources.ImageFactory.GetResourceManager(),
                        ImageNames.Bullet.ToString(), null, true);
                }
                else
                {
                    item.Image = null;
                }
            }
        }

        private void nodeContextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EnableDisableContextMnuItems();
            SetContextMnuRefRowChecked();
        }

        private void SelectRefRow_Click(object sender, EventArgs e)
        {
            // The sender is the clicked drop-down item. Its Tag is null for "None" and a
            // ReferenceRow otherwise.
            ReferenceRow refRow = (ReferenceRow)((ToolStripMenuItem)sender).Tag;

            //no ref-Row
            if (refRow == null)
            {
                // Clears the reference-row selection for this line class only.
                document.Connection.ReferenceRows.DeleteSelection(topoLineFClass);
            }
            else
            {
                document.Connection.ReferenceRows.SelectReferenceRow(refRow);
            }
        }

        private void DigitizeFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // If the class is not modifiable in the selected job, an ApplicationException is
                // thrown, which the catch below turns into an error message box.
                if (!this.topoLineFClass.ModifiableInSelectedJob)
                {
                    throw new System.ApplicationException(String.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable,
                        this.topoLineFClass.Caption));
                }

                // When IsConnected(true) is false, the handler returns without a message.
                if (!document.Map.IsConnected(true)) return;

                // The negation of DigitizeMultipleTopoLineFeatues is passed as the last argument,
                // and the prompt is formatted with the class caption.
                Autodesk.Map.IM.Data.FeatureList fl = document.Map.DigitizeFeatures(this.topoLineFClass, this.topoLineFClass.Type,
                    String.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.AskToDigitizeFeature, this.topoLineFClass.Caption), null,
                    !((WfAreaTopoNode) this.StructureNode).DigitizeMultipleTopoLineFeatues);

                // A null or empty list means nothing was created, so the tree is left unchanged.
                // Otherwise the subtree is rebuilt under this node's parent, using the parent's
                // feature or null.
                if (fl != null && fl.Count > 0)
                {
                    ((WfAreaTopoNode) this.StructureNode).BuildTopologySubTree(GetParentFeature(), (BaseViewNode)this.Parent);
                    // When ShowDlgAfterCreateTopoLine is set, the class dialog opens for exactly
                    // the FIDs just created.
                    if (((WfAreaTopoNode) this.StructureNode).ShowDlgAfterCreateTopoLine)
                        document.Dialogs.Item(this.topoLineFClass).Show(fl.FIDs);
                }
            }
            catch (System.ApplicationException ex)
            {
                // Only ApplicationException is caught here; any other exception type propagates to
                // the caller.
                System.Windows.Forms.MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DigitizeFeature,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same steps as DigitizeFeature_Click, but creates features from graphics the
        /// user selects instead of digitizing them.
        /// </summary>
        private void CreateFeatureFromEntity_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.topoLineFClass.ModifiableInSelectedJob)
                {
                    throw new System.ApplicationException(String.Format(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.FeatureClassNotModifiable,
                        this.topoLineFClass.Caption));
                }

                if (!document.Map.IsConnected(true)) return;
                Autodesk.Map.IM.Data.FeatureList fl = document.Map.InsertEntitiesFromGraphics(this.topoLineFClass, 
                    BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.SelectAGeomFromGraphics,
                    !((WfAreaTopoNode)this.StructureNode).DigitizeMultipleTopoLineFeatues);

                if (fl != null && fl.Count > 0)
                {
                    ((WfAreaTopoNode)this.StructureNode).BuildTopologySubTree(GetParentFeature(), (BaseViewNode)this.Parent);
                    if (((WfAreaTopoNode)this.StructureNode).ShowDlgAfterCreateTopoLine)
                        document.Dialogs.Item(this.topoLineFClass).Show(fl.FIDs);
                }
            }
            catch (System.ApplicationException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.CreateFromGeom,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void DelFeatures_Click(object sender, EventArgs e)
        {
            // OKCancel with Button2 as the default, so pressing Enter cancels instead of deleting.
            if (System.Windows.Forms.MessageBox.Show(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.AskToDeleteFeatures,
                BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures,
                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Only direct child nodes whose IsFeature is true are collected; features held
                    // deeper in the tree are not passed to DeleteFeatures here.
                    Autodesk.Map.IM.Data.FeatureList fl = GetFeatures();
                    if (fl != null && fl.Count > 0)
                    {
                        // Wraps the delete in a draw burst that ends when the using block disposes
                        // it.
                        using (document.Map.InitiateDrawBurst())
                        {
                            this.topoLineFClass.DeleteFeatures(fl.FIDs);
                        }
                        ((WfAreaTopoNode)StructureNode).BuildTopologySubTree(GetParentFeature(), (BaseViewNode)this.Parent);
                    }
                }
                catch (System.ApplicationException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeatures,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void ShowDialog_Click(object sender, EventArgs e)
        {
            ShowDialog();
        }

        private void Highlight_Click(object sender, EventArgs e)
        {
            // Replaces the current highlight with the features of the direct feature children.
            document.Map.HighlightFeatures(GetFeatures(), Autodesk.Map.IM.Map.MapLogic.HighlightModes.igeHighlightReplace, false);
        }
        #endregion

        #region PublicProperties
        /// <summary>
        /// Being a class-level node, it reports false, so a parent's HasChildFeatures and
        /// GetFeatures skip it.
        /// </summary>
        public override bool IsFeature
        {
            get { return false; }
        }

        #endregion

        #region PublicMethods
        public override bool DeleteFeatures()
        {
            //a delete of all features will be done individually in the context menu item
            //stop the Document method
            return true;
        }

        /// <summary>
        /// Collects only direct children that are feature nodes. For example, with three children
        /// of which two are feature nodes, each line feature node adds its own single feature,
        /// giving two features.
        /// </summary>
        public override Autodesk.Map.IM.Data.FeatureList GetFeatures()
        {
            Autodesk.Map.IM.Data.FeatureList fl = new Autodesk.Map.IM.Data.FeatureList();
            foreach (object obj in this.Nodes)
            {
                BaseViewNode v = (BaseViewNode) obj;
                if (v.IsFeature) fl.AddRange(v.GetFeatures());
            }

            return fl;
        }

        /// <summary>
        /// Unlike GetFeatures, visits every child regardless of IsFeature, and each child
        /// contributes its own GetAllFeatures result.
        /// </summary>
        public override Autodesk.Map.IM.Data.FeatureList GetAllFeatures()
        {         
            Autodesk.Map.IM.Data.FeatureList fl = new Autodesk.Map.IM.Data.FeatureList();
            foreach (System.Windows.Forms.TreeNode n in this.Nodes)
            {
                fl.AddRange(((BaseViewNode)n).GetAllFeatures());
            }

            return fl;
        }

        public override Autodesk.Map.IM.Data.Feature GetParentFeature()
        {
            Autodesk.Map.IM.Data.Feature f = null;
            // Returns null when the node has no parent or when the parent is not a feature node.
            if (this.Parent != null && ((BaseViewNode)this.Parent).IsFeature)
            {
                f = ((BaseViewNode)this.Parent).Feature;
            }

            return f;
        }

        public override void ShowDialog()
        {
            // Opens the line class dialog for the FIDs of the direct feature children.
            document.Dialogs.Item(topoLineFClass).Show(GetFeatures().FIDs);
        }

        public override System.Collections.Generic.List<FeatureCheckPair> GetFeatureChecks()
        {
            // This node adds no checks itself; the list is only the concatenation of its
            // children's checks.
            System.Collections.Generic.List<FeatureCheckPair> fcl = new System.Collections.Generic.List<FeatureCheckPair>();
            foreach (System.Windows.Forms.TreeNode n in this.Nodes)
            {
                fcl.AddRange(((BaseViewNode)n).GetFeatureChecks());
            }

            return fcl;
        }
        #endregion

        #region internals
        #endregion
     }
}
