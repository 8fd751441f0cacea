/*
 * A tree node that stands for one feature inside a feature-class node of the workflow structure
 * view. Its child nodes are feature-class nodes for related classes. Deleting, collecting features
 * and collecting feature checks all recurse through those children, so each call covers the whole
 * subtree below this feature. The context menu handlers change the data, then call the structure
 * node's BuildTreeView or SelectObject so the visible tree is rebuilt. The document field gives
 * access to the edit dialogs and to the map.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// Represents a feature in a WfStructureViewNode.
    /// </summary>
    public sealed class FeatureViewNode : BaseViewNode
    {
        /// <summary>
        /// Used by ShowDialog and ShowDialog_Click for the edit dialogs, and by Highlight_Click and
        /// DelFeature_Click for the map.
        /// </summary>
        private Document document;

        /// <summary>
        /// Initializes a newly created instance of the FeatureViewNode class.
        /// </summary>
        /// <param name="structurenode">The WfStructureNode which this node is assigned to.</param>
        /// <param name="doc">The current document.</param>
        /// <param name="imagekey">Image key for this tree node. Used for tree view icon.</param>
        /// <param name="f">The feature to be represented.</param>
        public FeatureViewNode(WfStructureNode structurenode, Document doc, string imagekey, Feature f) : base(structurenode, f) 
        {
            // The same key is used for the selected state, so the icon does not change when the
            // node is selected.
            ImageKey = imagekey;
            SelectedImageKey = imagekey;
            document = doc;
            
            ForeColor = Color.Blue;
            Text = "FID: " + f.FID.ToString();

            // The strip must exist before BuildContextMnu runs, because that method adds its items
            // to ContextMenuStrip.
            ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }

        /// <summary>
        /// Gets whether this ViewNode represents a feature.
        /// </summary>
        public override bool IsFeature
        {
            get
            { return true; }
        }

        /// <summary>
        /// Delete the represented feature and all related features recursively.
        /// </summary>
        /// <returns>True if successful.</returns>
        public override bool DeleteFeatures()
        {
            // This class is checked first; if it cannot be edited in the selected job, nothing is
            // deleted and false is returned.
            if (!this.StructureNode.FeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Properties.Resources.FeatureClassNotModifiable, this.StructureNode.FeatureClass.Caption), Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Every class below this one is checked too, before anything is deleted.
            if (!this.ChildClassesModifiable())
                return false;

            // For ParentIsChild, parent features point at this feature through their child column.
            // The query counts how many parent-class features hold this feature's value there. For
            // example, if the value is 42 and two parent features have child column = 42, the
            // count is 2 and the delete is refused. A single reference is allowed. A null value
            // skips the query.
            if (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild
                && !this.Feature.Attributes[this.StructureNode.ParentRelation.ParentColumnName].IsDBNull 
                && this.StructureNode.ParentNode.FeatureClass.GetFeatureCount(string.Format("{0} = {1}", this.StructureNode.ParentRelation.ChildColumnName, this.Feature.Attributes[this.StructureNode.ParentRelation.ParentColumnName].ValueString)) > 1)
            {
                MessageBox.Show(string.Format(Properties.Resources.FeatureStillReferenced, this.Feature.FeatureClass.Caption, this.Feature.FID.ToString()), Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Call delete for all child nodes (featureclass nodes)
            foreach(TreeNode o in this.Nodes)
                if(((BaseViewNode)o).DeleteFeatures() == false)
                    return false;

            // Delete feature
            this.StructureNode.FeatureClass.DeleteFeature(this.Feature.FID);          

            return true;
        }
        public override FeatureList GetFeatures()
        {
            // Only this node's feature, without its subtree.
            return new FeatureList(this.Feature);
        }
        public override FeatureList GetAllFeatures()
        {
            // This feature comes first, then each child's features in tree order.
            FeatureList ret = new FeatureList(this.Feature);

            foreach (TreeNode n in this.Nodes)
                ret.AddRange(((BaseViewNode)n).GetAllFeatures());

            return ret;
        }

        public override Feature GetParentFeature()
        {
            Feature parentfeature = null;

            // Hands the lookup to the containing node; without a parent, null is returned.
            if (this.Parent != null) // Parent should never be null anyway!
                parentfeature = ((BaseViewNode)this.Parent).GetParentFeature();

            return parentfeature;
        }

        public override void ShowDialog()
        {
            document.Dialogs[Feature.FeatureClass].Show(Feature);
        }

        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            // Each check of the structure node gives one pair keyed by this FID, then the
            // children's pairs are added. For example, 2 own checks and a child returning 3 pairs
            // gives 5.
            List<FeatureCheckPair> returnlist = new List<FeatureCheckPair>();
            
            foreach (FeatureCheck fc in StructureNode.FeatureChecks)
                returnlist.Add(new FeatureCheckPair(Feature.FID, fc));

            foreach (TreeNode n in this.Nodes)
                returnlist.AddRange(((BaseViewNode)n).GetFeatureChecks());
            
            return returnlist;
        }

        #region Private methods

        private void BuildContextMnu()
        {
            ContextMenuStrip.Items.Add(
                    new ToolStripMenuItem( Properties.Resources.RemoveFeature,
                                            null,
                                            new EventHandler(this.RemoveFeature_Click),
                                            "remove"));

            // Remove is hidden when the structure node has no relation or the feature is a label,
            // so the item is only offered where a relation reference can be cleared.
            if (StructureNode.RelationType == WfStructureNodeRelationType.NoRelation || Feature.FeatureClass.Type == FeatureClassType.Label)
                ContextMenuStrip.Items["remove"].Visible = false;
            else
                ContextMenuStrip.Items["remove"].Visible = true;

            // Items are looked up later by their names, such as "delete" and "show".
            ContextMenuStrip.Items.Add(
                    new ToolStripMenuItem(Properties.Resources.DeleteFeature,
                                            null,
                                            new EventHandler(this.DelFeature_Click),
                                            "delete"));
            ContextMenuStrip.Items["delete"].Image = Autodesk.Map.IM.ImageResources.Desktop.IconAsImage.DeleteFeature;

            ContextMenuStrip.Items.Add(new ToolStripSeparator());
            
            ContextMenuStrip.Items.Add(
                    new ToolStripMenuItem(Properties.Resources.ShowDlgForm,
                                            null,
                                            new EventHandler(this.ShowDialog_Click),
                                            "show"));
            ContextMenuStrip.Items["show"].Image = Autodesk.Map.IM.ImageResources.Desktop.IconAsImage.Attributes;

            ContextMenuStrip.Items.Add(
                    new ToolStripMenuItem(Properties.Resources.HighlightFeature,
                                            null,
                                            new EventHandler(this.Highlight_Click),
                                            "highlight"));
            ContextMenuStrip.Items["highlight"].Image = Autodesk.Map.IM.ImageResources.Desktop.IconAsImage.HighlightFeature;

            // Highlight is only offered for classes that are not attribute tables.
            if (!Feature.FeatureClass.IsAttributeTable)
                ContextMenuStrip.Items["highlight"].Visible = true;
            else
                ContextMenuStrip.Items["highlight"].Visible = false;
        }

        private void Highlight_Click(object sender, EventArgs e)
        {
            // Only runs while the map is connected, and highlights just this feature's FID.
            if (document.Map.IsConnected(true))
                document.Map.HighlightFeatures(new long[] { this.Feature.FID }, Autodesk.Map.IM.Map.MapLogic.HighlightModes.HighlightAll, false);
        }

        private void RemoveFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // With ParentIsParent, the reference is on this feature, so this class must be
                // modifiable. With ParentIsChild, the reference is on the parent feature, so the
                // parent's class must be modifiable. The exceptions thrown here are shown by the
                // catch below.
                if (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent 
                    && !this.StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, this.StructureNode.FeatureClass.Caption));
                }

                if (this.StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild
                    && !this.StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, this.StructureNode.ParentNode.FeatureClass.Caption));
                }

                // Remove this feature from the relation
                Feature parentfeature = null;
                // The node layout is feature node, then feature-class node, then this node. Only
                // when the grandparent is a feature node is there a relation to clear; otherwise
                // nothing changes.
                if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode)this.Parent.Parent).IsFeature)
                {
                    parentfeature = ((BaseViewNode)this.Parent.Parent).Feature;
                    switch (this.StructureNode.RelationType)
                    {
                        // Clears this feature's child column and writes the feature back. A local
                        // copy is passed because UpdateFeature takes the feature by ref.
                        case WfStructureNodeRelationType.ParentIsParent:
                            // This node is the child and so the relation might be at this featurenode, but do it the safe way:
                            // Remove ref from both sides
                            this.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = null;
                            Feature feature = this.Feature;
                            this.Feature.FeatureClass.UpdateFeature(ref feature);
                            break;
                        // The reference is held by the parent feature, so its child column is
                        // cleared and the parent is written back.
                        case WfStructureNodeRelationType.ParentIsChild:
                            if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode)this.Parent.Parent).IsFeature)
                            {
                                parentfeature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = null;
                                parentfeature.FeatureClass.UpdateFeature(ref parentfeature);
                            }
                            break;
                    }

                    // Update the built tree
                    StructureNode.BuildTreeView(parentfeature, (BaseViewNode)this.Parent.Parent);
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.RemoveFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DelFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // No is the default button, so pressing Enter does not delete.
                if (MessageBox.Show(Properties.Resources.AskToDeleteFeatureAndChilds,
                                    Properties.Resources.DeleteFeatures,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Map drawing is batched for the whole delete and rebuild, until the using
                    // block ends.
                    using (document.Map.InitiateDrawBurst())
                    {
                        bool ret = DeleteFeatures();

                        // With a relation, the branch under the grandparent feature node is
                        // rebuilt whether or not the delete succeeded.
                        if (this.StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
                        {
                            var p = (BaseViewNode)this.Parent.Parent;
                            var pf = p.Feature;

                            this.StructureNode.BuildTreeView(pf, p);
                        }
                        else
                        {
                            // At top level, a successful delete rebuilds the whole tree from the
                            // root. Otherwise the tree is refocused on this feature.
                            if (ret == true)
                                StructureNode.BuildTreeView(null, null);
                            else
                                StructureNode.SelectObject(Feature);
                        }
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowDialog_Click(object sender, EventArgs e)
        {
            // Does the same as ShowDialog: opens the edit dialog of this feature's class for the
            // feature.
            document.Dialogs[Feature.FeatureClass].Show(Feature);
        }

        #endregion

    }
}
