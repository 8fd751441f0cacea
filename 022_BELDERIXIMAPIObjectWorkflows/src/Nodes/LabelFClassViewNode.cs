/*
 * Groups the label features of one label feature class under a tree node; it holds no feature of
 * its own, and its children supply the features. The constructor rejects any non-label class. The
 * overrides aggregate deletion, feature lists and feature checks over the child nodes. The context
 * menu offers one create-label item per active label definition, plus delete-all, a reference-row
 * submenu, a dialog, highlighting and object selection. Each time the menu opens, item enabling
 * and the reference check mark are recomputed from the current tree and the connection's reference
 * selection. Creating or deleting labels attaches them to, or rebuilds from, the feature on the
 * parent node.
 */
using System;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using AcMapThemeUtilMgd;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Map.MeasuringUnitOptions;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Data.UnitSupport;
using BELDERIX.API.Core.ImageResources;

using BELDERIX.IM.API.ObjectWorkflows.Properties;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    public sealed class LabelFClassViewNode : BaseViewNode
    {
        /// <summary>
        /// Used for dialogs, map interaction and the connection's reference rows.
        /// </summary>
        private Document document;

        /// <summary>
        /// Throws before any state is set when the structure node's class is not a label class.
        /// </summary>
        public LabelFClassViewNode(WfStructureNode structurenode, Document doc, string imagekey): base(structurenode)
        {
            if (structurenode.FeatureClass.Type != FeatureClassType.Label)
            {
                throw new System.ArgumentException(Resources.InvalidFClass);
            }

            ImageKey = imagekey;
            SelectedImageKey = imagekey;
            Text = StructureNode.FeatureClass.Caption;
            document = doc;
            ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }

        #region extendend members

        public override bool IsFeature
        {
            get { return false; }
        }

        /// <summary>
        /// Deletes nothing itself. It checks that this class is modifiable and then lets each child
        /// delete its own subtree, stopping at the first child that refuses.
        /// </summary>
        public override bool DeleteFeatures()
        {
            if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption), Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            foreach (BaseViewNode node in this.Nodes)
            {
                if (!node.DeleteFeatures()) return false;
            }

            return true;
        }

        /// <summary>
        /// Collects only from children flagged IsFeature, through their GetFeatures. For feature
        /// nodes shown here that is each child's own feature, without the branches below it.
        /// </summary>
        public override FeatureList GetFeatures()
        {
            FeatureList features = new FeatureList();
            foreach (BaseViewNode node in this.Nodes)
            {
                if(node.IsFeature)
                    features.AddRange(node.GetFeatures());
            }

            return features;
        }

        /// <summary>
        /// Gathers the whole subtree, since this node has no feature to add.
        /// </summary>
        public override FeatureList GetAllFeatures()
        {
            FeatureList features = new FeatureList();
            foreach (BaseViewNode node in this.Nodes)
            {
                features.AddRange(node.GetAllFeatures());
            }

            return features;
        }

        /// <summary>
        /// Returns the feature on the parent node when that node is a feature node, else null.
        /// CreateLbl_Click attaches new labels to this feature.
        /// </summary>
        public override Feature GetParentFeature()
        {
            Feature feature = null;
            if (this.Parent != null  && ((BaseViewNode)Parent).IsFeature)
            {
                feature = ((BaseViewNode)Parent).Feature;
            }
            return feature;
        }

        /// <summary>
        /// Opens the class dialog on the FIDs of the direct child features.
        /// </summary>
        public override void ShowDialog()
        {            
            document.Dialogs[StructureNode.FeatureClass].Show(GetFeatures().FIDs);
        }

        /// <summary>
        /// Contributes no checks of its own; the result is the concatenation of every child's
        /// checks.
        /// </summary>
        public override System.Collections.Generic.List<FeatureCheckPair> GetFeatureChecks()
        {
            var ret = new System.Collections.Generic.List<FeatureCheckPair>();
            foreach (BaseViewNode node in this.Nodes)
            {
                ret.AddRange(node.GetFeatureChecks());
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Label items carry their LabelDef in Tag and are keyed "lbldef{ID}".
        /// EnableDisableContextMnuItems finds them by the Tag type, so any other item given a
        /// LabelDef tag would be toggled too. The other items are looked up later by the string
        /// keys used here.
        /// </summary>
        private void BuildContextMnu()
        {
            //create label
            //enable if selected node is needed FClass
            foreach (LabelDef lbldef in StructureNode.FeatureClass.LabelDefinitions)
            {
                if (lbldef.Active)
                {
                    // Inactive label definitions get no menu item at all.
                    int index = ContextMenuStrip.Items.Add(new ToolStripMenuItem(string.Format(Resources.CreateLbl, lbldef.Name), null, new EventHandler(CreateLbl_Click), string.Format("lbldef{0}", lbldef.ID)));
                    ContextMenuStrip.Items[index].Tag = lbldef; //for temp saving of information
                    ContextMenuStrip.Items[index].Image = TiffFactory.GetImage(TiffNames.Maptext, true);
                }
            }

            //delete
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeatures, null, new EventHandler(DelFeatures_Click), "delete"));
            ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.Delete, true);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            // Has no click handler; it only hosts the reference-row submenu filled at the end of
            // this method.
            ToolStripMenuItem itemref = new ToolStripMenuItem(Resources.RefRecords, null, null, "reference");
            ContextMenuStrip.Items.Add(itemref);
            
            //show dialog
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler(ShowDialog_Click), "show"));
            ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.ShowDlgForm, true);

            //highlight
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeatures, null, new EventHandler(Highlight_Click), "highlight"));
            ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.Entity_Info, true);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            //select
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.SelectObject, null, new EventHandler(SelectObject_Click), "select"));
            ContextMenuStrip.Items["select"].Image = TiffFactory.GetImage(TiffNames.Sort, true);

            // Menu state is refreshed on every opening rather than fixed here.
            ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(nodeContextMnu_Opening);
            // The first subitem has no Tag, so its Tag is null. SelectRefRow_Click treats that as
            // clearing the selection, and the check-mark pass marks this item whenever the
            // selected row is null.
            itemref.DropDownItems.Add(new ToolStripMenuItem(Resources.NoRefRecord, null, new EventHandler(SelectRefRow_Click), "norefrow"));
            // One subitem per reference row of this class, with the row kept in Tag for the click
            // handler.
            foreach (ReferenceRow row in document.Connection.ReferenceRows[StructureNode.FeatureClass])
            {
                ToolStripMenuItem item = new ToolStripMenuItem(row.Name, null, new EventHandler(SelectRefRow_Click), string.Format("refrow_{0}", row.Name));
                item.Tag = row;
                itemref.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Create-label items are enabled only under a feature node, and under ParentIsChild only
        /// while HasChildFeatures is false, so that relation accepts one label through this menu.
        /// Delete and highlight follow HasChildFeatures alone.
        /// </summary>
        private void EnableDisableContextMnuItems()
        {
            //create label
            if (HasParent && ((BaseViewNode)Parent).IsFeature)
            {
                if(StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild || !HasChildFeatures())
                {
                    foreach (ToolStripItem menuitem in ContextMenuStrip.Items)
                    {
                        if(menuitem.Tag != null && menuitem.Tag.GetType() == typeof(LabelDef))
                        {
                            menuitem.Enabled = true;
                        }
                    }
                }
                else
                {
                    foreach (ToolStripItem menuitem in ContextMenuStrip.Items)
                    {
                        if (menuitem.Tag != null && menuitem.Tag.GetType() == typeof(LabelDef))
                        {
                            menuitem.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                foreach (ToolStripItem menuitem in ContextMenuStrip.Items)
                {
                    if (menuitem.Tag != null && menuitem.Tag.GetType() == typeof(LabelDef))
                    {
                        menuitem.Enabled = false;
                    }
                }
            }            

            if(HasChildFeatures())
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
        /// Marks the subitem whose Tag is the same reference as the connection's selected row for
        /// this class and clears the image on every other subitem.
        /// </summary>
        private void SetContextMnuRefRowChecked()
        {
            ReferenceRow selectedrow = document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass);
            foreach (ToolStripMenuItem menuitem in ((ToolStripMenuItem)ContextMenuStrip.Items["reference"]).DropDownItems)
            {
                if ((ReferenceRow)menuitem.Tag == selectedrow)
                {
                    menuitem.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.Check.ToString());
                }
                else
                {
                    menuitem.Image = null;
                }
            }
        }

        /// <summary>
        /// A null class from ChooseFeature is read as a cancelled pick. A feature of another class
        /// is rejected with a message, so null means either cancel or wrong pick.
        /// </summary>
        private Feature SelectFeatureFromGraphics()
        {
            Feature feature;
            FeatureClass fclass;
            int sheetnr, graphicnr;
            document.Map.ChooseFeature(string.Format(Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.Caption), out feature, out fclass, out sheetnr, out graphicnr);

            //user aborted
            if (fclass == null)
                return null;

            if (fclass != StructureNode.FeatureClass)
            {
                MessageBox.Show(string.Format(Resources.WrongSelectedFeature, fclass.Caption), Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return feature;
        }

        /// <summary>
        /// After the user confirms, takes the current record of this class's dialog. It returns
        /// null on Cancel or when the dialog holds no record.
        /// </summary>
        private Feature SelectFeatureFromDialog()
        {
            Feature feature = null;
            if (MessageBox.Show(Resources.SelectAFeatureFromDlg, Resources.SelectFeature, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (document.Dialogs[StructureNode.FeatureClass].Record.Count > 0)
                {
                    feature = StructureNode.FeatureClass.GetFeature(document.Dialogs[StructureNode.FeatureClass].Record.Fid());
                }
            }

            return feature;
        }

        /// <summary>
        /// Both passes run before the menu shows, so enabled states and the check mark match the
        /// tree and selection at that moment.
        /// </summary>
        private void nodeContextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            EnableDisableContextMnuItems();
            SetContextMnuRefRowChecked();
        }

        /// <summary>
        /// A null Tag, which only the no-reference item has, clears the class's reference
        /// selection; any other item selects its row.
        /// </summary>
        private void SelectRefRow_Click(object sender, EventArgs e)
        {
            //if sender is no reference row then set backs to no reference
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

        /// <summary>
        /// Any cancelled step, missing parent feature or unconnected map returns without inserting.
        /// Non-modifiable classes are reported through the ApplicationException catch. After an
        /// insert, the tree is rebuilt from the parent node.
        /// </summary>
        private void CreateLbl_Click(object sender, EventArgs e)
        {
            try
            {
                if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new System.ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }

                //get label definition
                LabelDef lbldef = (LabelDef)((ToolStripMenuItem)sender).Tag;

                //get parent feature
                Feature parentfeature = GetParentFeature();
                Feature newlabel = null;

                if (parentfeature == null)
                {
                    return;
                }

                // Definitions with UserSelectsPosition need a picked point and orientation. Others
                // insert with only the parent FID and the definition.
                if (lbldef.UserSelectsPosition)
                {
                    if (!document.Map.IsConnected(true))
                    {
                        return;
                    }

                    //get point
                    Point point = document.Map.GetPoint(Resources.SelectPosition);

                    //cancelled
                    if (point == null)
                        return;

                    //get orientation
                    double orientation = document.Connection.DefaultOrientation;
                    // Carries the connection's orientation unit and default into the prompt. The
                    // entered value is converted through BetweenAzimuths with 90 degrees before
                    // insertion.
                    MeasuringUnitDoubleOption o_option = new MeasuringUnitDoubleOption(document.Connection.GetUnit(MeasuringUnitType.Orientation), document.Connection.DefaultOrientation);

                    // A false return means the prompt was cancelled, so no label is inserted.
                    if (!document.Map.GetOrientation(Resources.SelectOrientation, point, o_option, ref orientation))
                        return;

                    //create feature --> with orientation --> convert orientation from portrait to landscape
                    newlabel = parentfeature.FeatureClass.InsertLabelFeature(parentfeature.FID, lbldef, point.X, point.Y, orientation.BetweenAzimuths(document.Connection.GetUnit(MeasuringUnitType.Orientation), 90.0, MeasuringUnit.Degree));
                }
                else
                {
                    //create feature --> without orientation
                    newlabel = parentfeature.FeatureClass.InsertLabelFeature(parentfeature.FID, lbldef);
                }

                //rebuild tree
                StructureNode.BuildTreeView(parentfeature, (BaseViewNode)this.Parent);

                //show dialog
                if (newlabel != null && StructureNode.ShowDlgAfterCreateFeature)
                {
                    // Opened only when a label was created and the structure node asks for a
                    // dialog after creation.
                    document.Dialogs[StructureNode.FeatureClass].Show(newlabel);
                }
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.InsertLbl, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowDialog_Click(object sender, EventArgs e)
        {
            ShowDialog();
        }

        /// <summary>
        /// Asks with OKCancel, defaulting to Cancel. The rebuild from the parent node runs whether
        /// or not DeleteFeatures succeeded, and it assumes a parent node exists.
        /// </summary>
        private void DelFeatures_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.AskToDeleteFeatureAndChilds, Resources.DeleteFeatures, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                try
                {
                    // The draw burst covers only the deletion; the tree rebuild runs after it has
                    // closed.
                    using (document.Map.InitiateDrawBurst())
                    {
                        DeleteFeatures();
                    }
                    BaseViewNode parent = (BaseViewNode)Parent;
                    StructureNode.BuildTreeView(parent.Feature, parent);
                }
                catch (ApplicationException exc)
                {
                    MessageBox.Show(exc.Message, Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Highlights the direct child features returned by GetFeatures.
        /// </summary>
        private void Highlight_Click(object sender, EventArgs e)
        {            
            document.Map.HighlightFeatures(GetFeatures(), HighlightModes.HighlightIn);
        }

        /// <summary>
        /// Picks from the map when the class is not an attribute table and the map is connected,
        /// otherwise from the class dialog. Only a non-null result is passed to
        /// StructureNode.SelectObject.
        /// </summary>
        private void SelectObject_Click(object sender, EventArgs e)
        {
            try
            {
                Feature feature = null;
                if (!StructureNode.FeatureClass.IsAttributeTable && document.Map.IsConnected())
                {
                    feature = SelectFeatureFromGraphics();
                }
                else
                {
                    feature = SelectFeatureFromDialog();
                }

                if (feature != null)
                {
                    StructureNode.SelectObject(feature);
                }
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
