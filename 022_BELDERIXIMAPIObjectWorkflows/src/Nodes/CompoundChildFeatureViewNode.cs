using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using System.Drawing;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Map.MapLogic;

using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// node in the workflow tree representing a child features
    /// </summary>
    public sealed class CompoundChildFeatureViewNode : BaseViewNode
    {
        private Document document;

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="structurenode"></param>
        /// <param name="doc"></param>
        /// <param name="f"></param>
        public CompoundChildFeatureViewNode(WfCompoundNode structurenode, Document doc, Feature f)
            : base(structurenode, f)
        {
            document = doc;

            // A feature node must hold a feature of the compound child class. Any other class
            // fails here, before the node is shown.
            if (f.FeatureClass != structurenode.FeatureClass.CompoundChildFeatureClass)
            {
                throw new ArgumentException(Resources.InvalidFeature);
            }

            //visualise the node color
            ForeColor = System.Drawing.Color.Blue;
            ImageKey = "LineString";
            SelectedImageKey = "LineString";
            Text = "FID: " + f.FID.ToString();
            ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }
        #endregion

        #region Properties

        /// <summary>
        /// indicates whether node is a feature node
        /// </summary>
        public override bool IsFeature { get { return true; } }
        #endregion

        #region Methods

        /// <summary>
        /// deletes nothing, the feature is deleted via the context menu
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
            // Only this node's own feature is returned. GetAllFeatures also includes the nodes
            // below it.
            return new FeatureList(Feature);            
        }

        /// <summary>
        /// returns a FeatureList of all features, which are below this
        /// node 
        /// </summary>
        /// <returns></returns>
        public override FeatureList GetAllFeatures()
        {
            var retVal = new FeatureList(Feature);

            //collect child nodes features
            foreach (TreeNode child in Nodes)
            {
                retVal.AddRange(((BaseViewNode)(child)).GetAllFeatures());
            }

            return retVal;
        }

        /// <summary>
        /// returns the feature, to which the corresponding node belongs
        /// </summary>
        /// <returns></returns>
        public override Feature GetParentFeature()
        {
            Feature retVal = null;

            // The parent feature is found by asking the parent class node, which returns its own
            // parent's feature or null. This node is not itself the parent.
            if (Parent != null)
            {
                retVal = ((BaseViewNode)(Parent)).GetParentFeature();
            }

            return retVal;
        }

        /// <summary>
        /// show the data entry dialog for this feature
        /// </summary>
        public override void ShowDialog()
        {
            this.document.Dialogs.Item(Feature.FeatureClass)
                .Show(Feature);
        }

        /// <summary>
        /// returns a list of feature checks and their corresponding feature ids
        /// </summary>
        /// <returns></returns>
        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            var retval = new List<FeatureCheckPair>();

            //check for the feature checks of THIS node
            foreach (FeatureCheck fc in (StructureNode as WfCompoundNode).CompoundChildFeatureChecks)
            {
                retval.Add(new FeatureCheckPair(Feature.FID, fc));
            }

            //recursiv
            foreach (TreeNode child in Nodes)
            {
                retval.AddRange(((BaseViewNode)(child)).GetFeatureChecks());
            }

            return retval;
        }        

        /// <summary>
        /// creates the context menu of the node
        /// </summary>
        private void BuildContextMnu()
        {
            //delete
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeature, null, this.DelFeature_Click, ("delete")));
            ContextMenuStrip.Items[("delete")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.NewObjectDelete, true);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            //show data entry dialog (form)
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, this.ShowDialog_Click, ("show")));
            ContextMenuStrip.Items[("show")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.OpenData, true);
            
            //highlight
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeature, null, this.Highlight_Click, ("highlight")));
            ContextMenuStrip.Items[("highlight")].Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.NewObjectEditAttributes, true);
        }

        /// <summary>
        /// highlights the feature in the graphic window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Highlight_Click(object sender, System.EventArgs e)
        {
            // Highlighting needs a connected map. The true argument is the same one used before
            // digitizing.
            if (this.document.Map.IsConnected(true))
            {
                this.document.Map.HighlightFeatures(new long[] { Feature.FID }, HighlightModes.Replace);
            }
        }

        /// <summary>
        /// handles the click event of the "delete"-context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelFeature_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The Yes/No dialog defaults to No (Button2), so pressing Enter keeps the feature.
                if (MessageBox.Show(Resources.AskToDeleteFeature, Resources.DeleteFeature,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    //delete features
                    using (DrawBurstToken burst = this.document.Map.InitiateDrawBurst())
                    {
                        Feature.FeatureClass.DeleteFeature(Feature.FID);
                    }

                    // The parent feature is read before the rebuild, while this node is still
                    // attached. The rebuild starts at Parent.Parent, which is the owner of the
                    // class node, because the class node and this node are replaced.
                    Feature parent_feature = GetParentFeature();
                    (StructureNode as WfCompoundNode)
                        .BuildCompoundSubTree(parent_feature, (BaseViewNode)(Parent.Parent));
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.DeleteFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// handles the click event for the 'Open'-context menu item that shows the data entry dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDialog_Click(object sender, System.EventArgs e)
        {
            ShowDialog();
        }
        #endregion
    }
}
