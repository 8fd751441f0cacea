/*
 * Shows one feature as a node in a workflow tree, where the feature's class is a utility class
 * whose entries each pair an attribute feature with a geometry feature. The constructor builds a
 * context menu whose handlers remove the link to a parent, delete, open the attribute dialog or
 * highlight on the map. Deletion and collection both walk downward: this node checks its own
 * rules, calls the same method on every child node, then acts on its own utility features. After a
 * remove or delete, the structure node rebuilds the tree under the grandparent feature node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.App;

using BELDERIX.IM.CH.ObjectWorkflows.Properties;

using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    public sealed class UtilityFeatureViewNode : ObjectWorkflows.BaseViewNode
    {
        /// <summary>
        /// Supplies the attribute dialogs, map highlighting and map draw bursts used by the menu
        /// handlers.
        /// </summary>
        private Autodesk.Map.IM.Forms.Document document;

        /// <summary>
        /// The same image key is used whether or not the node is selected. A feature with FID 42 is
        /// labelled "FID: 42". BuildContextMnu reads StructureNode, so it runs after the base
        /// constructor.
        /// </summary>
        public UtilityFeatureViewNode(WfStructureNode structurenode, Autodesk.Map.IM.Forms.Document doc, string imagekey, Autodesk.Map.IM.Data.Feature f) : base(structurenode, f)
        {
            this.ImageKey = imagekey;
            this.SelectedImageKey = imagekey;
            this.document = doc;

            this.ForeColor = System.Drawing.Color.Blue;

            this.Text = "FID: " + f.FID;
            ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();

        }

        /// <summary>
        /// The menu handlers check this flag on the grandparent to decide whether a feature is
        /// there to rebuild from.
        /// </summary>
        public override bool IsFeature => true;

        public override bool DeleteFeatures()
        {


            // A class the selected job cannot modify stops the deletion before any child is
            // touched.
            if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(
                    string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption),
                    Resources.DeleteFeatures,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                    );
                return false;
            }

            // Every class below this one is checked too, before anything is deleted.
            if (!ChildClassesModifiable())
                return false;

            // With ParentIsChild the link is stored on the parent feature. If this feature's
            // ParentColumnName holds 17, the filter is "ChildColumnName = 17", and a count above
            // one means other parent features still point at this value, so deletion is refused.
            if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !Feature.Attributes[StructureNode.ParentRelation.ParentColumnName].IsDBNull && StructureNode.ParentNode.FeatureClass.GetFeatureCount(string.Format("{0} = {1}", StructureNode.ParentRelation.ChildColumnName, Feature.Attributes[StructureNode.ParentRelation.ParentColumnName].ValueString)) > 1)
            {
                MessageBox.Show(string.Format(Resources.FeatureStillReferenced, Feature.FeatureClass.Caption, Feature.FID.ToString()), Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Children are deleted before this node, and the first child that returns false ends
            // the walk with false.
            foreach (BaseViewNode n in this.Nodes)
            {
                if (n.DeleteFeatures() == false)
                    return false;
            }


            // The cast needs StructureNode to be a WfUtilityNode, or it throws
            // InvalidCastException. Every utility feature tied to this feature is deleted.
            UtilityFeatureClass userfeatureclass = ((WfUtilityNode)StructureNode).UtilityFClass;
            foreach (UtilityFeature uf in userfeatureclass.GetUtilityFeatures(Feature))
                userfeatureclass.DeleteFeature(uf);
            return true;
        }

        /// <summary>
        /// Holds only this node's own feature, unlike GetAllFeatures.
        /// </summary>
        public override FeatureList GetFeatures()
        {
            var featurelist = new FeatureList(Feature);
            return featurelist;
        }

        /// <summary>
        /// Adds the attribute and geometry feature of each utility feature, then everything each
        /// child node collects, so a whole subtree comes back as one list.
        /// </summary>
        public override Autodesk.Map.IM.Data.FeatureList GetAllFeatures()
        {
            var featurelist = new Autodesk.Map.IM.Data.FeatureList();
            foreach (var uf in ((WfUtilityNode)StructureNode).UtilityFClass.GetUtilityFeatures(Feature))
            {
                featurelist.AddRange(new FeatureList(uf.AttrFeature));
                featurelist.AddRange(new FeatureList(uf.GeomFeature));
            }

            foreach (TreeNode n in this.Nodes)
            {
                featurelist.AddRange(((BaseViewNode)n).GetAllFeatures());
            }
            return featurelist;

        }

        /// <summary>
        /// Never returns this node's own feature: the request goes up the tree and yields null at
        /// the root.
        /// </summary>
        public override Autodesk.Map.IM.Data.Feature GetParentFeature()
        {
            Autodesk.Map.IM.Data.Feature parentfeature = null;
            if ((this.Parent != null))
            {
                parentfeature = ((BaseViewNode)Parent).GetParentFeature();
            }

            return parentfeature;
        }

        public override void ShowDialog()
        {

            // Uses the dialog registered for this feature's class.
            document.Dialogs[Feature.FeatureClass].Show(Feature);
        }

        /// <summary>
        /// Pairs every check of the structure node with this FID, then appends the children's
        /// pairs. Two checks and one child with one pair give three pairs.
        /// </summary>
        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            var featurechecks = new List<FeatureCheckPair>();
            foreach (FeatureCheck fc in StructureNode.FeatureChecks)
            {
                featurechecks.Add(new FeatureCheckPair(Feature.FID, fc));
            }

            foreach (TreeNode n in Nodes)
            {
                featurechecks.AddRange(((BaseViewNode)n).GetFeatureChecks());
            }

            return featurechecks;
        }

        private void BuildContextMnu()
        {
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.RemoveFeature, null, new EventHandler(this.RemoveFeature_Click), "remove"));
            // Removing a link only makes sense when the structure node defines a relation to a
            // parent.
            if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
                ContextMenuStrip.Items["remove"].Visible = true;
            else
                ContextMenuStrip.Items["remove"].Visible = false;

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeature, null, new EventHandler(this.DelFeature_Click), "delete"));
            ContextMenuStrip.Items["delete"].Image = Autodesk.Map.IM.ImageResources.Desktop.IconAsImage.DeleteFeature;
            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler(this.ShowDialog_Click), "show"));
            ContextMenuStrip.Items["show"].Image = Autodesk.Map.IM.ImageResources.Desktop.IconAsImage.Attributes;

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeature, null, new EventHandler(this.Highlight_Click), "highlight"));
            ContextMenuStrip.Items["highlight"].Image = Autodesk.Map.IM.ImageResources.Desktop.IconAsImage.HighlightFeature;
        }

        private void Highlight_Click(object sender, EventArgs e)
        {
            // Nothing happens when the map is not connected. An ApplicationException from
            // highlighting is shown to the user instead of escaping the handler.
            if (document.Map.IsConnected(true))
            {
                try
                {
                    // highlight objects
                    var wfn = (WfUtilityNode)StructureNode;
                    document.HighlightFeatures(wfn.UtilityFClass.GetUtilityFeatures(Feature), false);
                }
                catch (ApplicationException uex)
                {
                    MessageBox.Show(uex.Message, Resources.HighlightFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void RemoveFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // The class that holds the link column must be modifiable. With ParentIsParent
                // that is this feature's class, and with ParentIsChild it is the parent node's
                // class.
                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent && !StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));

                }
                else if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                }

                Autodesk.Map.IM.Data.Feature fParent = null;

                // The grandparent node holds the related feature. If it is missing or is not a
                // feature node, nothing is changed.
                if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode)Parent.Parent).IsFeature)
                {
                    fParent = ((BaseViewNode)Parent.Parent).Feature;
                    switch (StructureNode.RelationType)
                    {
                        case WfStructureNodeRelationType.ParentIsParent:
                            // Clearing this feature's link column and saving it cuts the tie to
                            // the grandparent feature.
                            Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = null;
                            var feature = Feature;
                            Feature.FeatureClass.UpdateFeature(ref feature);
                            break;
                        case WfStructureNodeRelationType.ParentIsChild:
                            if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode)Parent.Parent).IsFeature)
                            {
                                // Here the link lives on the parent feature, so that feature's
                                // column is cleared and saved instead.
                                fParent.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = null;
                                fParent.FeatureClass.UpdateFeature(ref fParent);
                            }
                            break;
                    }
                    // Rebuilds the subtree under the grandparent so the removed node disappears.
                    StructureNode.BuildTreeView(fParent, (BaseViewNode)Parent.Parent);
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.RemoveFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DelFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // The default button is No, so pressing Enter does not delete.
                if (MessageBox.Show(Resources.AskToDeleteFeatureAndChilds, Resources.DeleteFeatures, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The burst is disposed when the using block ends, after both the deletion and
                    // the tree rebuild.
                    using (var burst = document.Map.InitiateDrawBurst())
                    {
                        // The result is only used in the no-relation branch.
                        var featureDeleted = this.DeleteFeatures();
                        if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
                        {
                            // When a relation exists, the grandparent is rebuilt whether or not
                            // the deletion succeeded. A null feature is passed when the
                            // grandparent is not a feature node.
                            BaseViewNode parentnode = ((BaseViewNode)this.Parent.Parent);
                            Feature pf = null;
                            if (parentnode.IsFeature)
                                pf = parentnode.Feature;
                            StructureNode.BuildTreeView(pf, parentnode);
                        }
                        else
                        {
                            // Without a relation, a successful deletion rebuilds the whole tree,
                            // and a refused one reselects the feature.
                            if (featureDeleted)
                                StructureNode.BuildTreeView(null, null);
                            else
                                StructureNode.SelectObject(Feature);
                        }
                    }
                }
            }
            catch (ApplicationException ex)
            {
                // Any ApplicationException raised during confirmation, deletion or rebuild ends up
                // here.
                MessageBox.Show(ex.Message, Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the same dialog as ShowDialog.
        /// </summary>
        private void ShowDialog_Click(object sender, EventArgs e)
        {
            document.Dialogs[Feature.FeatureClass].Show(Feature);
        }
    }
}
