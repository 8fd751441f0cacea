using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Data.Reference;

using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// The tree node representing the compound child feature class
    /// </summary>
    public sealed class CompoundChildFClassViewNode : BaseViewNode
    {
        private Document document;

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="structurenode"></param>
        /// <param name="doc"></param>
        public CompoundChildFClassViewNode(WfStructureNode structurenode, Document doc, string imagekey)
            : base(structurenode)
        {
            document = doc;
            ImageKey = imagekey;
            SelectedImageKey = imagekey;
            Text = structurenode.FeatureClass.CompoundChildFeatureClass.Caption;
            ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }
        #endregion

        #region Properties

        /// <summary>
        /// indicates whether node is a feature node
        /// </summary>
        public override bool IsFeature { get { return false; } }
        #endregion

        #region Methods

        /// <summary>
        /// deletes nothing, features are deleted via the context menu
        /// </summary>
        /// <returns></returns>
        public override bool DeleteFeatures()
        {
            return true;
        }

        /// <summary>
        /// returns a FeatureList of the features, which this
        /// node represents 
        /// </summary>
        /// <returns></returns>
        public override FeatureList GetFeatures()
        {
            var retval = new FeatureList();

            //collect child nodes features
            foreach (var child in Nodes)
            {
                // Only feature children count, so nodes below this one that are not features add
                // nothing here, unlike GetAllFeatures.
                var n = (BaseViewNode)child;
                if (n.IsFeature)
                {
                    retval.AddRange(n.GetFeatures());
                }
            }
            return retval;
        }

        /// <summary>
        /// returns a FeatureList of all features, which are below this
        /// node 
        /// </summary>
        /// <returns></returns>
        public override FeatureList GetAllFeatures()
        {
            var retval = new FeatureList();

            //collect child nodes features
            foreach (TreeNode child in Nodes)
            {
                retval.AddRange(((BaseViewNode)((child))).GetAllFeatures());
            }
            return retval;
        }

        /// <summary>
        /// returns the feature, to which the corresponding node belongs
        /// </summary>
        /// <returns></returns>
        public override Feature GetParentFeature()
        {
            Feature retval = null;

            // The owning feature is the parent node's feature, but only when the parent is a
            // feature node. For a top-level node, or a node under a class node, the result is
            // null.
            if ((Parent != null) && (((BaseViewNode)((Parent))).IsFeature))
            {
                retval = ((BaseViewNode)((Parent))).Feature;
            }
            return retval;
        }

        /// <summary>
        /// shows the data entry dialog for the represented feature(s)
        /// </summary>
        public override void ShowDialog()
        {
            // The dialog opens on all child features of this node. With no children it receives an
            // empty FID list.
            this.document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass)
                .Show(GetFeatures().FIDs);   
        }

        /// <summary>
        /// returns a list of feature checks and their corresponding feature ids
        /// </summary>
        /// <returns></returns>
        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            var retval = new List<FeatureCheckPair>();

            foreach (TreeNode child in Nodes)
            {
                retval.AddRange(((BaseViewNode)((child))).GetFeatureChecks());
            }

            return retval;
        }
        
        /// <summary>
        /// creates the context menu of the node
        /// </summary>
        private void BuildContextMnu()
        {
            //creats the context menu
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DigitizeFeature, null, this.DigitizeFeature_Click, ("digitize")));
            ContextMenuStrip.Items[("digitize")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.ObjectbasedworkflowNewCompundNode, true);
            
            //create from native
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.CreateFromGeom, null, this.CreateFeatureFromEntity_Click, ("createfromnative")));

            //delete
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeatures, null, this.DelFeatures_Click, ("delete")));
            ContextMenuStrip.Items[("delete")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.NewObjectDelete, true);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            //reference row
            var mnuRefRow = new ToolStripMenuItem(Resources.RefRecords, null, null, "reference");
            ContextMenuStrip.Items.Add(mnuRefRow);

            //show data entry dialog (form)
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, ShowDialog_Click, ("show")));
            ContextMenuStrip.Items[("show")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.OpenData, true);

            //highlight
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeatures, null, this.Highlight_Click, ("highlight")));
            ContextMenuStrip.Items[("highlight")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.NewObjectEditAttributes, true);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            //select object
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.SelectObject, null, SelectObject_Click, "select"));
            ContextMenuStrip.Items[("select")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.PickIntoTable, true);

            ((ContextMenuStrip)ContextMenuStrip).Opening += new System.ComponentModel.CancelEventHandler(nodeContextMnu_Opening);

            //add the reference rows
            ((ToolStripMenuItem)mnuRefRow).DropDownItems.Add(new ToolStripMenuItem(Resources.NoRefRecord, null, this.SelectRefRow_Click, ("norefrow")));
            
            // One submenu entry is added per reference row of the child class, and each carries
            // its row in Tag. The "norefrow" entry has no Tag, so its click clears the selection.
            // Rows are read only once, at construction, so rows added later do not appear until
            // the node is rebuilt.
            foreach (ReferenceRow refRow in this.document.Connection.ReferenceRows[StructureNode.FeatureClass.CompoundChildFeatureClass])
            {
                var item = new ToolStripMenuItem(refRow.Name, null, this.SelectRefRow_Click, ("refrow_" + refRow.Name))
                {
                    Tag = refRow
                };
                ((ToolStripMenuItem)mnuRefRow).DropDownItems.Add(item);
            }

        }
        
        /// <summary>
        /// enables or disables the context menu items
        /// depending on the context of the node
        /// </summary>
        private void EnableDisableContextMnuItems()
        {
            //digitize or create from native
            //no parent and its a feature because then this class is the first class
            if (HasParent == false || (HasParent == true && ((BaseViewNode)((Parent))).IsFeature == true && (this.StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild || (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && HasChildFeatures() == false))))
            {
                ContextMenuStrip.Items[("digitize")].Enabled = true;
                ContextMenuStrip.Items[("createfromnative")].Enabled = true;
            }
            else
            {
                ContextMenuStrip.Items[("digitize")].Enabled = false;
                ContextMenuStrip.Items[("createfromnative")].Enabled = false;
            }

            //delete
            if (HasChildFeatures())
            {
                ContextMenuStrip.Items[("delete")].Enabled = true;
                //highlight
                ContextMenuStrip.Items[("highlight")].Enabled = true;
            }
            else
            {
                ContextMenuStrip.Items[("delete")].Enabled = false;
                //highlight
                ContextMenuStrip.Items[("highlight")].Enabled = false;

            }
        }

        /// <summary>
        /// sets the image of the checked context menu item
        /// </summary>
        private void SetContextMnuRefRowChecked()
        {
            ReferenceRow selRow = this.document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass.CompoundChildFeatureClass);

            // The checked mark is recomputed on every opening, because the selected reference row
            // can be changed elsewhere. The "norefrow" item has a null Tag. It gets the mark when
            // GetSelectedRow returns null, which shows that no row is selected.
            foreach (ToolStripMenuItem item in ((ToolStripMenuItem)((ContextMenuStrip)ContextMenuStrip).Items[("reference")]).DropDownItems)
            {
                if ((ReferenceRow)((item).Tag) == selRow)
                {
                    item.Image = AcMapThemeUtilMgd.AcMapTifImage.LoadFromResourceThemeAware(
                        BELDERIX.API.Core.ImageResources.ImageFactory.GetResourceManager(), 
                        BELDERIX.API.Core.ImageResources.ImageNames.NameChanged.ToString());
                }
                else
                {
                    item.Image = null;
                }                          
            }
        }

        /// <summary>
        /// lets the user choose a compound child feature in the graphics
        /// </summary>
        /// <returns></returns>
        private Feature SelectFeatureFromGraphics()
        {
            Feature retval;
            FeatureClass fc;
            int km, x;

            //choose feature from dialog
            document.Map.ChooseFeature(String.Format(Resources.SelectAFeatureFromGraphics,
                StructureNode.FeatureClass.CompoundChildFeatureClass.Caption)
                , out retval, out fc, out km, out x);

            // A null class means the user cancelled or picked nothing. This case returns quietly,
            // without a message.
            if (fc == null)
            {
                return null;
            }

            // Only a feature of the compound child class can lead to a parent object. Any other
            // class is reported to the user and ignored.
            if (fc != StructureNode.FeatureClass.CompoundChildFeatureClass) 
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Resources.WrongSelectedFeature, fc.Caption),
                    Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return retval;
        }

        /// <summary>
        /// takes the compound child feature of the open data entry dialog
        /// </summary>
        /// <returns></returns>
        private Feature SelectFeatureFromDialog()
        {
            Feature retval = null;

            if (System.Windows.Forms.MessageBox.Show(Resources.SelectAFeatureFromDlg,
                Resources.SelectFeature, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // An empty dialog record set yields null, so nothing is selected. Fid() reads the
                // dialog's current record.
                if (this.document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Record.Count > 0)
                {
                    retval = StructureNode.FeatureClass.CompoundChildFeatureClass.GetFeature(this.document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass).Record.Fid());
                }
            }

            return retval;
        }
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// this event is raised before the context menu opens
        /// calls the enabling and disabling of individual 
        /// context menu items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nodeContextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The enabled state depends on the current children and the current reference
            // selection, so it is evaluated on each opening rather than once in BuildContextMnu.
            EnableDisableContextMnuItems();
            SetContextMnuRefRowChecked();
        }

        /// <summary>
        /// handles the click event of the reference row menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRefRow_Click(object sender, System.EventArgs e)
        {
            ReferenceRow chosenRow = (ReferenceRow)((ToolStripMenuItem)(sender)).Tag;
            
            // A null Tag comes from the "norefrow" entry. It clears the selection for the child
            // class instead of choosing a row.
            if (chosenRow == null)
            {
                this.document.Connection.ReferenceRows.DeleteSelection(StructureNode.FeatureClass.CompoundChildFeatureClass);
            }
            else
            {
                this.document.Connection.ReferenceRows.SelectReferenceRow(chosenRow);
            }
        }

        /// <summary>
        /// handles the highlight click event of the context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Highlight_Click(object sender, System.EventArgs e)
        {
            document.Map.HighlightFeatures(GetFeatures(), Autodesk.Map.IM.Map.MapLogic.HighlightModes.Replace);
        }

        /// <summary>
        /// handles the click event of the digitize context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigitizeFeature_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The job check comes before the connection check. An unmodifiable class is
                // therefore reported even when no map is connected.
                if (!this.StructureNode.FeatureClass.CompoundChildFeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(String.Format(Resources.FeatureClassNotModifiable,
                        this.StructureNode.FeatureClass.CompoundChildFeatureClass.Caption));
                }

                // The true argument is passed when an action needs the map. A false result ends
                // the action without a message here.
                if (!this.document.Map.IsConnected(true))
                {
                    return;
                }
                // The single-feature flag is the inverse of DigitizeMultipleCompoundChildFeatures.
                // The parent feature is passed so that new children are tied to it. It is null for
                // a top-level node.
                var features = this.document.Map.DigitizeFeatures(
                    StructureNode.FeatureClass.CompoundChildFeatureClass,
                    StructureNode.FeatureClass.CompoundChildFeatureClass.Type,
                    String.Format(Resources.AskToDigitizeFeature, StructureNode.FeatureClass.CompoundChildFeatureClass.Caption),
                    null, 
                    //digitize more than one feature for child class?
                    !((WfCompoundNode)StructureNode).DigitizeMultipleCompoundChildFeatures, 
                    GetParentFeature());
            
                // The subtree is rebuilt from the parent node, so the new features appear as
                // sibling nodes. This node itself may be replaced in that rebuild.
                if (features != null && features.Count > 0)
                {
                    (StructureNode as WfCompoundNode).BuildCompoundSubTree(GetParentFeature(), (BaseViewNode)Parent);
                    
                    if ((StructureNode as WfCompoundNode).ShowDlgAfterCreateCompoundChild)
                    {
                        document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass)
                                .Show(features.FIDs);
                    }
                }                
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.DigitizeFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// handles the createfromgeom event for the context menu
        /// check https://help.autodesk.com/view/MAPCPP/2024/ENU/?guid=GUID-DFD72818-0AAE-43A5-A04C-4760C6EE34B7
        /// for conditional checks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateFeatureFromEntity_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.StructureNode.FeatureClass.CompoundChildFeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(String.Format(Resources.FeatureClassNotModifiable,
                        this.StructureNode.FeatureClass.CompoundChildFeatureClass.Caption));
                }

                if (!this.document.Map.IsConnected(true))
                {
                    return;
                }

                // Unlike digitizing, this call takes the multiple flag as it is, without inverting
                // it.
                var features = this.document.Map.InsertEntitiesFromGraphics(
                                StructureNode.FeatureClass.CompoundChildFeatureClass, Resources.SelectGeomsFromGraphics,
                                //check if we can crreate more than one child record?
                            ((WfCompoundNode)StructureNode).DigitizeMultipleCompoundChildFeatures,
                            GetParentFeature());

                if (features != null && features.Count > 0)
                {
                    (StructureNode as WfCompoundNode).BuildCompoundSubTree(GetParentFeature(), (BaseViewNode)Parent);

                    if ((StructureNode as WfCompoundNode).ShowDlgAfterCreateCompoundChild)
                    {
                        document.Dialogs.Item(StructureNode.FeatureClass.CompoundChildFeatureClass)
                                .Show(features.FIDs);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.CreateFromGeom, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// handles the click event of the "delete compound"-context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelFeatures_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(Resources.AskToDeleteFeature, Resources.DeleteFeature,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                try
                {
                    FeatureList features = GetFeatures();
                    if (features != null && features.Count > 0)
                    {
                        //delete features
                        using (DrawBurstToken burst = document.Map.InitiateDrawBurst())
                        {
                            StructureNode.FeatureClass.CompoundChildFeatureClass.DeleteFeatures(features.FIDs);
                        }

                        (StructureNode as WfCompoundNode).BuildCompoundSubTree(GetParentFeature(), (BaseViewNode)(Parent));
                    }
                }
                catch (ApplicationException ex)
                {
                    MessageBox.Show(ex.Message, Resources.DeleteFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// handles the click event for the 'Open' menu item that shows the data entry dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDialog_Click(object sender, System.EventArgs e)
        {
            ShowDialog();
        }

        /// <summary>
        /// lets the user choose a compound child feature
        /// and selects the object it belongs to
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectObject_Click(object sender, System.EventArgs e)
        {
            try
            {
                Feature chosenFeature = null;
                // With false, the connection check only decides the source: a connected map lets
                // the user pick in the graphics. Otherwise the record shown in the data entry
                // dialog is used.
                if (this.document.Map.IsConnected(false))
                {
                    chosenFeature = SelectFeatureFromGraphics();
                }
                else
                {
                    chosenFeature = SelectFeatureFromDialog();
                }

                // A null FID_PARENT means the child is not linked to an object, so nothing is
                // selected. A parent FID that no longer resolves to a feature is ignored in the
                // same way.
                if (chosenFeature != null && !(chosenFeature.Attributes["FID_PARENT"].IsDBNull))
                {
                    Feature parent_feature = StructureNode.FeatureClass.GetFeature(chosenFeature.Attributes["FID_PARENT"].ValueLong);
                    if (parent_feature != null)
                    {
                        StructureNode.SelectObject(parent_feature);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
