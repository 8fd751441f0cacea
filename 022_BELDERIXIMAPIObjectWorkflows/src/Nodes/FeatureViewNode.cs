/*
 * Represents one feature as a node in a workflow structure tree, shown in blue as "FID: n" with a
 * context menu built once in the constructor. The overrides let a caller delete this feature and
 * its subtree, collect the feature alone or with every descendant, pair feature checks with this
 * FID, and open the feature's dialog. The menu handlers unlink or delete the feature and then
 * rebuild the tree through the structure node. They treat the node two levels up as the owning
 * feature node.
 */
using System;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.MapLogic;

using Autodesk.Map.IM.ImageResources.Tiff;

using BELDERIX.IM.API.ObjectWorkflows.Properties;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    public sealed class FeatureViewNode : BaseViewNode
    {
        /// <summary>
        /// Shared with the menu handlers for dialogs, map highlighting and draw bursts.
        /// </summary>
        private Document document;

        /// <summary>
        /// The base constructor receives the feature, which the rest of the class reads back
        /// through the Feature property.
        /// </summary>
        public FeatureViewNode(WfStructureNode structurenode, Document doc, string imagekey, Feature f) : base(structurenode, f)
        {
            ImageKey = imagekey;
            SelectedImageKey = imagekey;
            document = doc;
            this.ForeColor = System.Drawing.Color.Blue;
            Text = "FID: " + f.FID.ToString();
            // The menu is built once, so item visibility reflects the relation type and feature
            // class at construction time only.
            ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }

        #region extendend members

        public override bool IsFeature
        {
            get { return true; }
        }

        /// <summary>
        /// Refuses when the class cannot be modified in the selected job or, for ParentIsChild,
        /// when other parents still share the link value. It then deletes descendants first,
        /// depth-first, and deletes this feature last. A false result from any child stops the
        /// walk, so this feature survives, but children deleted before that point stay deleted.
        /// </summary>
        public override bool DeleteFeatures()
        {
            if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption), Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild)
            {
                if (!Feature.Attributes[StructureNode.ParentRelation.ParentColumnName].IsDBNull)
                {
                    // Counts parent-class features whose child column equals this feature's link
                    // value. For example, with value 42 and two parents holding 42, the count is
                    // 2, so the delete is refused because another parent still points at the same
                    // value.
                    if (StructureNode.ParentNode.FeatureClass.GetFeatureCount(string.Format("{0} = {1}", StructureNode.ParentRelation.ChildColumnName, Feature.Attributes[StructureNode.ParentRelation.ParentColumnName].ValueString)) > 1)
                    {
                        MessageBox.Show(string.Format(Resources.FeatureStillReferenced, Feature.FeatureClass.Caption, Feature.FID.ToString()), Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            foreach (BaseViewNode node in this.Nodes)
            {
                if (!node.DeleteFeatures())
                    return false;
            }

            // Reached only after every child node reported success.
            StructureNode.FeatureClass.DeleteFeature(Feature.FID); return true;
        }

        /// <summary>
        /// Only this node's own feature; descendants are left to GetAllFeatures.
        /// </summary>
        public override FeatureList GetFeatures()
        {
            FeatureList features = new FeatureList(Feature);
            return features;
        }

        /// <summary>
        /// Puts this feature first and then appends each child's subtree in node order, giving a
        /// depth-first list of the branch.
        /// </summary>
        public override FeatureList GetAllFeatures()
        {
            FeatureList features = new FeatureList(Feature);
            foreach (BaseViewNode node in this.Nodes)
            {
                features.AddRange(node.GetAllFeatures());
            }
            return features;
        }

        /// <summary>
        /// Delegates to the containing node instead of returning that node's feature, so the answer
        /// comes from the level above; it returns null at the tree root.
        /// </summary>
        public override Feature GetParentFeature()
        {
            Feature feature = null;
            if (this.Parent != null)
            {
                feature = ((BaseViewNode)Parent).GetParentFeature();
            }
            return feature;
        }

        public override void ShowDialog()
        {
            document.Dialogs[Feature.FeatureClass].Show(Feature);
        }

        /// <summary>
        /// Pairs every check configured on the structure node with this FID, then appends the pairs
        /// from all descendants.
        /// </summary>
        public override System.Collections.Generic.List<FeatureCheckPair> GetFeatureChecks()
        {
            var ret = new System.Collections.Generic.List<FeatureCheckPair>();
            foreach(FeatureCheck check in StructureNode.FeatureChecks)
            {
                ret.Add(new FeatureCheckPair(Feature.FID, check));
            }

            foreach (BaseViewNode node in this.Nodes)
            {
                ret.AddRange(node.GetFeatureChecks());
            }
            return ret;
        }

        #endregion

        private void BuildContextMnu()
        {
            //remove
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.RemoveFeature, null, new EventHandler(RemoveFeature_Click), "remove"));
            // Removing only makes sense when a relation links this feature to a parent, and it is
            // hidden for label classes.
            if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation && Feature.FeatureClass.Type != FeatureClassType.Label)
                ContextMenuStrip.Items["remove"].Visible = true;
            else
                ContextMenuStrip.Items["remove"].Visible = false;

            //delete
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeature, null, new EventHandler(DelFeature_Click), "delete"));
            ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.Delete, true);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            //show dialog
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler(ShowDialog_Click), "show"));
            ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.Themes, true);

            //highlight feature in graphics
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeature, null, new EventHandler(Highlight_Click), "highlight"));
            ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.Entity_Info, true);

            //highlight control
            if (!Feature.FeatureClass.IsAttributeTable)
            {
                ContextMenuStrip.Items["highlight"].Visible = true;
            }
            else
            {
                ContextMenuStrip.Items["highlight"].Visible = false;
            }
        }

        /// <summary>
        /// Highlights only this FID, and only after the map reports a connection.
        /// </summary>
        private void Highlight_Click(object sender, EventArgs e)
        {
            if (document.Map.IsConnected(true))
            {
                document.Map.HighlightFeatures(new long[1] { Feature.FID }, HighlightModes.HighlightIn);
            }
        }

        /// <summary>
        /// Breaks the link to the owning feature without deleting anything. The class that must be
        /// modifiable depends on which side holds the link column: this feature for ParentIsParent,
        /// the parent class for ParentIsChild. Refusals are raised as ApplicationException and
        /// shown by the catch below.
        /// </summary>
        private void RemoveFeature_Click(object sender, EventArgs e)
        {
            try
            {
                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent && !StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new System.ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }
                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new System.ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                }

                //save current parent
                Feature parent = null;
                // Nothing is unlinked unless the node two levels up is a feature node. After
                // unlinking, the tree is rebuilt from that node.
                if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode)Parent.Parent).IsFeature)
                {
                    parent = ((BaseViewNode)Parent.Parent).Feature;

                    //process relation
                    switch (StructureNode.RelationType)
                    {
                        case WfStructureNodeRelationType.ParentIsParent:
                            // The link lives on this feature, so its child column is cleared and
                            // written back.
                            Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = null;
                            // UpdateFeature takes the feature by ref, which a property cannot
                            // supply, so a local copy of the reference is passed.
                            Feature temp = Feature;
                            Feature.FeatureClass.UpdateFeature(ref temp);
                            break;
                        case WfStructureNodeRelationType.ParentIsChild:
                            if (this.Parent != null && this.Parent.Parent != null && ((BaseViewNode)Parent.Parent).IsFeature)
                            {
                                // For ParentIsChild the link lives on the owning feature, so its
                                // column is cleared instead.
                                parent.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = null;
                                parent.FeatureClass.UpdateFeature(ref parent);
                            }
                            break;
                    }

                    //refresh
                    StructureNode.BuildTreeView(parent, (BaseViewNode)this.Parent.Parent);
                }
            }
            catch (System.ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.RemoveFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks first, with No as the default button, then deletes this feature and its subtree
        /// inside one draw burst.
        /// </summary>
        private void DelFeature_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(Resources.AskToDeleteFeatureAndChilds, Resources.DeleteFeatures, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The using block ends the draw burst even when the deletion throws.
                    using (document.Map.InitiateDrawBurst())
                    {
                        bool ret = DeleteFeatures();
                        // With a relation, the tree is rebuilt from the owning feature two levels
                        // up, which must exist here. Without a relation, a refused delete
                        // reselects the feature and a successful one rebuilds an empty tree.
                        if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
                        {
                            BaseViewNode parentnode = (BaseViewNode)Parent.Parent;
                            Feature parent = parentnode.Feature;
                            StructureNode.BuildTreeView(parent, parentnode);
                        }
                        else
                        {
                            if (!ret)
                                StructureNode.SelectObject(Feature);
                            else
                                StructureNode.BuildTreeView(null, null);
                        }
                    }
                }
            }
            catch (System.ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same action as ShowDialog: opens the class dialog on this single feature.
        /// </summary>
        private void ShowDialog_Click(object sender, EventArgs e)
        {
            document.Dialogs[Feature.FeatureClass].Show(Feature);
        }
    }
}
