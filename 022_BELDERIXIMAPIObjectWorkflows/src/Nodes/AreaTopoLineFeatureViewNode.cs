/*
 * Represents a single feature of an area topology's line class as a tree node. The constructor
 * rejects features of any other class. The node offers delete, show and highlight through its
 * context menu. After a delete, it asks the WfAreaTopoNode to rebuild the topology subtree under
 * its grandparent node. Its feature checks pair each configured topology-line check with this
 * feature's FID, then add those of its child nodes.
 */
using System;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    public sealed class AreaTopoLineFeatureViewNode : BaseViewNode
    {
        private Autodesk.Map.IM.Forms.Document document;
        private WfAreaTopoNode topoStructureNode;

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="structurenode"></param>
        /// <param name="doc"></param>
        /// <param name="f"></param>
        public AreaTopoLineFeatureViewNode(WfAreaTopoNode structurenode,Autodesk.Map.IM.Forms.Document doc,
            Autodesk.Map.IM.Data.Feature f) : base(structurenode,f)
        {
            // Kept as the typed WfAreaTopoNode for calling BuildTopologySubTree after a delete.
            this.topoStructureNode = structurenode;
            this.document = doc;

            // The base constructor has already stored the feature when this check runs. A null f
            // throws a NullReferenceException here, and a feature of any class other than the
            // topology's line class throws an ArgumentException.
            if (f.FeatureClass != ((WfAreaTopoNode) this.topoStructureNode).Topology.LineClass)
            {
                throw new ArgumentException(Resources.InvalidFeature);
            }

            ForeColor = System.Drawing.Color.Blue;

            this.ImageKey = "LineString";
            this.SelectedImageKey = "LineString";

            // For example, FID 42 is shown as "FID: 42".
            this.Text = "FID: " + f.FID.ToString();
            
            this.ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// No Opening handler is attached, so these items are always enabled.
        /// </summary>
        private void BuildContextMnu()
        {
            //-Delete Feature
            //-
            //-show
            //-highlight
            
            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeature, null, 
                new System.EventHandler(DelFeature_Click), "delete"));
            this.ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.FM_DELETE_FEATURES,
                true, false);

            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.ShowDlgForm,
                null, new System.EventHandler(this.ShowDialog_Click), "show"));
            this.ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.FM_SHOW_DIALOG,
                true, false);

            this.ContextMenuStrip.Items.Add(new ToolStripMenuItem(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.HighlightFeature,
                null, new System.EventHandler(Highlight_Click), "highlight"));
            this.ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.FM_HIGHLIGHT_FEATURE,
                true, false);
           
        }

        private void Highlight_Click(object sender, EventArgs e)
        {
            // When IsConnected(true) returns false, nothing is highlighted and no message is
            // shown.
            if (document.Map.IsConnected(true))
                document.Map.HighlightFeatures(new long[] { this.Feature.FID }, Autodesk.Map.IM.Map.MapLogic.HighlightModes.igeHighlightReplace, false);
        }

        private void DelFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // YesNo with Button2 (No) as the default, so pressing Enter does not delete.
                if (System.Windows.Forms.MessageBox.Show(BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.AskToDeleteFeature,
                    BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeature,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    using (document.Map.InitiateDrawBurst())
                    {
                        // The feature is removed through its own feature class, by FID.
                        Feature.FeatureClass.DeleteFeature(Feature.FID);
                    }

                    // The parent feature is read from the tree nodes, so it is still reachable
                    // after the database delete.
                    Autodesk.Map.IM.Data.Feature f = this.GetParentFeature();
                    // The rebuild target is the grandparent, the node above the class node, which
                    // matches what the class node passes as its own Parent. This requires the node
                    // to sit at least two levels deep.
                    topoStructureNode.BuildTopologySubTree(f,(BaseViewNode)this.Parent.Parent);
                }
            }
            catch (System.ApplicationException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, BELDERIX.IM.API.ObjectWorkflows.Properties.Resources.DeleteFeature,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void ShowDialog_Click(object sender, EventArgs e)
        {
            ShowDialog();
        }
       #endregion

        #region PublicProperties
        /// <summary>
        /// Reports true, so the class node parent counts this node in HasChildFeatures and
        /// GetFeatures.
        /// </summary>
        public override bool IsFeature
        {
            get { return true; }
        }
        #endregion

        #region PublicMethods
        public override bool DeleteFeatures()
        {
            //a delete of all features will be done individually in the context menu item
            //stop the Document method
            return true;
        }

        public override Autodesk.Map.IM.Data.FeatureList GetFeatures()
        {
            // Returns a list holding only this node's feature; descendants are left out.
            Autodesk.Map.IM.Data.FeatureList fl = new Autodesk.Map.IM.Data.FeatureList(this.Feature);
            return fl;
        }

        public override Autodesk.Map.IM.Data.FeatureList GetAllFeatures()
        {
            // Starts with this feature, then appends each child's GetAllFeatures.
            Autodesk.Map.IM.Data.FeatureList fl = new Autodesk.Map.IM.Data.FeatureList(this.Feature);
            foreach (System.Windows.Forms.TreeNode n in this.Nodes)
            {
                fl.AddRange(((BaseViewNode) n).GetAllFeatures());
            }
            return fl;
        }

        public override Feature GetParentFeature()
        {
            Feature f = null;
            if (this.Parent != null)
            {
                // Delegates to the parent node. With a class node as parent, the result is the
                // grandparent's feature when the grandparent is a feature node, otherwise null.
                f = ((BaseViewNode) this.Parent).GetParentFeature();
            } 
            return f;
        }

        public override void ShowDialog()
        {           
            // Opens the dialog of the feature's own class for this single feature.
            document.Dialogs.Item(this.Feature.FeatureClass).Show(this.Feature);
        }

        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            System.Collections.Generic.List<FeatureCheckPair> fcl = new System.Collections.Generic.List<FeatureCheckPair>();
            // Adds one pair per configured TopoLineFeatureCheck, all with this FID. For example,
            // with two checks configured, the node contributes two pairs before its children's
            // pairs.
            foreach (FeatureCheck fc in ((WfAreaTopoNode)this.StructureNode).TopoLineFeatureChecks)
            {
                fcl.Add(new FeatureCheckPair(this.Feature.FID, fc));
            }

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
