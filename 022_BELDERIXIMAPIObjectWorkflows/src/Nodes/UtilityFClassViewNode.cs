/*
 * Shows one utility feature class as a node in a workflow tree; the class pairs an attribute
 * feature class with a geometry feature class, and geometry features point to their attribute
 * feature through FID_ATTR. The constructor builds a context menu once, and its Opening handler
 * refreshes which items are enabled and which reference row is checked each time the menu opens.
 * The create actions (digitize, convert from an entity, add an existing feature) check that the
 * job can modify the affected classes, gather the resulting features, then pass them to
 * HandleNewCreatedFeatures. That method links them to the parent node's feature according to the
 * relation type, then rebuilds the tree or selects the object. The query and delete methods walk
 * the child nodes, which are feature nodes, and combine their results.
 */
namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.Reference;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.ImageResources.Tiff;
    using Autodesk.Map.IM.Utilities;
    using Autodesk.Map.IM.Utilities.App;
    using BELDERIX.API.Core.ImageResources;
    using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
    using BELDERIX.IM.API.ObjectWorkflows.Properties;

    /// <summary>
    /// A class node, never a feature node (IsFeature is false). Every traversal casts its child
    /// nodes to BaseViewNode, so any other kind of child would throw InvalidCastException.
    /// </summary>
    public sealed class UtilityFClassViewNode : BaseViewNode
    {
        /// <summary>
        /// Source of the map, the forms and the connection's reference rows; the menu handlers read
        /// it when they run.
        /// </summary>
        private Document document;
        /// <summary>
        /// The utility class of the structure node, kept so the handlers can reach both its
        /// attribute class and its geometry class.
        /// </summary>
        private UtilityFeatureClass utilityFClass;

        /// <summary>
        /// The structure node must be a WfUtilityNode, or the cast throws. The document is assigned
        /// before BuildContextMnu because that method reads the reference rows from the document's
        /// connection.
        /// </summary>
        public UtilityFClassViewNode(WfStructureNode structurenode, Document doc, string imagekey) : base(structurenode)
        {
            ImageKey = imagekey;
            SelectedImageKey = imagekey;
            base.Text = StructureNode.FeatureClass.Caption;
            document = doc;
            utilityFClass = ((WfUtilityNode) StructureNode).UtilityFClass;
            base.ContextMenuStrip = new ContextMenuStrip();
            BuildContextMnu();
        }

        /// <summary>
        /// Deletion needs both classes to be modifiable, because removing a utility feature touches
        /// the attribute record and its geometry. It returns false and shows a message as soon as
        /// either check fails.
        /// </summary>
        public override bool DeleteFeatures()
        {
            if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption), Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (!utilityFClass.GeomFeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Resources.FeatureClassNotModifiable, utilityFClass.GeomFeatureClass.Caption), Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // Children are processed in order and the loop stops at the first one that returns
            // false. Children before that one have already deleted their features.
            for (int i = 0; i < Nodes.Count; i++)
            {
                BaseViewNode node = (BaseViewNode) Nodes[i];
                if (!node.DeleteFeatures())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Items are added with name keys such as "digitize" and "add".
        /// EnableDisableContextMnuItems and SetContextMnuRefRowChecked later look the items up by
        /// those keys, so the keys must stay in step.
        /// </summary>
        private void BuildContextMnu()
        {
            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DigitizeFeature, null, new EventHandler(DigitizeFeature_Click), "digitize"));
            base.ContextMenuStrip.Items["digitize"].Image = TiffFactory.GetImage(TiffNames.Mapcreatefeature, true, false);

            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.CreateFromGeom, null, new EventHandler(CreateFeatureFromEntity_Click), "createfromnative"));

            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.AddFeature, null, new EventHandler(AddFeature_Click), "add"));
            // With no relation there is no parent column to link an existing feature to, so adding
            // one is hidden.
            if (StructureNode.RelationType == WfStructureNodeRelationType.NoRelation)
            {
                base.ContextMenuStrip.Items["add"].Visible = false;
            }
            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeatures, null, new EventHandler(DelFeatures_Click), "delete"));
            base.ContextMenuStrip.Items["delete"].Image = TiffFactory.GetImage(TiffNames.Cuttooldelete, true, false);

            base.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem item = new ToolStripMenuItem(Resources.RefRecords, null, null, "reference");
            base.ContextMenuStrip.Items.Add(item);

            base.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler(ShowDialog_Click), "show"));
            base.ContextMenuStrip.Items["show"].Image = TiffFactory.GetImage(TiffNames.FSFormsShowForm, true, false);

            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeatures, null, new EventHandler(Highlight_Click), "highlight"));
            base.ContextMenuStrip.Items["highlight"].Image = TiffFactory.GetImage(TiffNames.FSFormsShowInMap, true, false);

            base.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.SelectObject, null, new EventHandler(SelectObject_Click), "select"));
            base.ContextMenuStrip.Items["select"].Image = TiffFactory.GetImage(TiffNames.TypeToolMgdClassFeatureLink, true, false);

            // The Opening handler recomputes the enabled and checked state on every open, because
            // the child nodes and the selected reference row can change while the node exists.
            base.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(nodeContextMnu_Opening);
            // This item has no Tag, so SelectRefRow_Click reads null from it and clears the
            // class's reference-row selection. The submenu is filled only here, at construction,
            // with one item per reference row of the class, each tagged with its row.
            item.DropDownItems.Add(new ToolStripMenuItem(Resources.NoRefRecord, null, new EventHandler(SelectRefRow_Click), "norefrow"));
            foreach (ReferenceRow row in document.Connection.ReferenceRows[StructureNode.FeatureClass])
            {
                ToolStripMenuItem refRowItem = new ToolStripMenuItem(row.Name, null, new EventHandler(SelectRefRow_Click), "refrow_" + row.Name);
                refRowItem.Tag = row;
                item.DropDownItems.Add(refRowItem);
            }
        }

        /// <summary>
        /// Asks the user whether to use the record in the class's form. Only on Yes, and only when
        /// that form holds at least one record, does it return the feature for the form's current
        /// record. In every other case it returns null; on No the form is not queried at all.
        /// </summary>
        private Feature SelectFeatureFromDialog()
        {
            Feature feature = null;
            if ((MessageBox.Show(Resources.SelectAFeatureFromDlg, Resources.SelectFeature, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && (document.Dialogs.Item(StructureNode.FeatureClass).Record.Count > 0L))
            {
                feature = StructureNode.FeatureClass.GetFeature(document.Dialogs.Item(StructureNode.FeatureClass).Record.Fid());
            }
            return feature;
        }

        /// <summary>
        /// Lets the user pick a feature on the map. A null class means nothing was picked. The pick
        /// must come from the geometry class and not from the attribute class. The attribute
        /// feature is then fetched by the FID stored in the geometry feature's FID_ATTR column.
        /// </summary>
        private Feature SelectFeatureFromGraphics()
        {
            FeatureClass selectedClass;
            int index1;
            int index2;
            Feature feature;
            document.Map.ChooseFeature(string.Format(Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.Caption), out feature, out selectedClass, out index1, out index2);
            if (selectedClass == null)
            {
                return null;
            }
            if (!ReferenceEquals(selectedClass, utilityFClass.GeomFeatureClass))
            {
                MessageBox.Show(string.Format(Resources.WrongSelectedFeature, selectedClass.Caption), Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            // A geometry feature whose FID_ATTR is DBNull has no linked attribute record. It is
            // reported and rejected rather than being passed to GetFeature.
            if (feature.Attributes["FID_ATTR"].IsDBNull)
            {
                MessageBox.Show(string.Format(Resources.FeatureHasNoRelation, new object[] { selectedClass.Caption, feature.FID.ToString(), utilityFClass.AttrFeatureClass.Caption }), Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            return utilityFClass.AttrFeatureClass.GetFeature(feature.Attributes["FID_ATTR"].ValueLong);
        }

        /// <summary>
        /// Links features that were just digitized or converted to the parent node's feature.
        /// Callers pass only non-empty lists, which matters because the NoRelation branch reads
        /// element 0. Parent is cast unconditionally, but parent.Feature is read only in the
        /// relation branches.
        /// </summary>
        private void HandleNewCreatedFeatures(List<UtilityFeature> featurelist)
        {
            BaseViewNode parent = (BaseViewNode)Parent;
            for (int i = 0; i < featurelist.Count; i++)
            {
                Feature feature = featurelist[i].AttrFeature;
                // Only attribute features of this node's own class are linked; features of any
                // other class in the list are left as they are.
                if (ReferenceEquals(feature.FeatureClass, StructureNode.FeatureClass))
                {
                    switch (StructureNode.RelationType)
                    {
                        case WfStructureNodeRelationType.NoRelation:
                            break;

                        case WfStructureNodeRelationType.ParentIsParent:
                            // ParentIsParent: the new child stores the parent's FID in its own
                            // child column, and the child is then saved.
                            feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = parent.Feature.FID;
                            StructureNode.FeatureClass.UpdateFeature(ref feature);
                            break;

                        case WfStructureNodeRelationType.ParentIsChild:
                            // ParentIsChild: the parent stores the new feature's FID. With several
                            // new features each one overwrites the column, so for FIDs 10 and 11
                            // the parent ends up holding 11.
                            parent.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = feature.FID;
                            // UpdateFeature takes its argument by ref, and a property cannot be
                            // passed by ref, so the parent feature is first copied into a local.
                            Feature parentFeature = parent.Feature;
                            parent.Feature.FeatureClass.UpdateFeature(ref parentFeature);
                            break;

                        default:
                            break;
                    }
                }
            }
            // With a relation the parent's subtree is rebuilt so the new links show. Without one
            // the first new feature is selected instead.
            if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
            {
                StructureNode.BuildTreeView(parent.Feature, parent);
            }
            else
            {
                StructureNode.SelectObject(featurelist[0].AttrFeature);
            }
        }

        /// <summary>
        /// Same linking as the UtilityFeature overload, for plain attribute features, as passed by
        /// AddFeature_Click in a one-element FeatureList.
        /// </summary>
        private void HandleNewCreatedFeatures(FeatureList featurelist)
        {
            BaseViewNode parent = (BaseViewNode)Parent;
            for (int i = 0; i < featurelist.Count; i++)
            {
                Feature feature = featurelist[i];
                if (ReferenceEquals(feature.FeatureClass, StructureNode.FeatureClass))
                {
                    switch (StructureNode.RelationType)
                    {
                        case WfStructureNodeRelationType.NoRelation:
                            break;

                        case WfStructureNodeRelationType.ParentIsParent:
                            feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = parent.Feature.FID;
                            StructureNode.FeatureClass.UpdateFeature(ref feature);
                            break;

                        case WfStructureNodeRelationType.ParentIsChild:
                            parent.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = feature.FID;
                            Feature parentFeature = parent.Feature;
                            parent.Feature.FeatureClass.UpdateFeature(ref parentFeature);
                            break;

                        default:
                            break;
                    }
                }
            }
            if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
            {
                StructureNode.BuildTreeView(parent.Feature, parent);
            }
            else
            {
                StructureNode.SelectObject(featurelist[0]);
            }
        }

        /// <summary>
        /// Shared by every item in the reference submenu. The untagged item clears the selection
        /// for this class; every other item selects the row stored in its Tag.
        /// </summary>
        private void SelectRefRow_Click(object sender, EventArgs e)
        {
            ReferenceRow tag = (ReferenceRow)((ToolStripMenuItem)sender).Tag;
            if (tag == null)
            {
                document.Connection.ReferenceRows.DeleteSelection(StructureNode.FeatureClass);
            }
            else
            {
                document.Connection.ReferenceRows.SelectReferenceRow(tag);
            }
        }

        /// <summary>
        /// Puts the check image on the submenu item whose Tag is the currently selected row and
        /// clears it on the rest. If GetSelectedRow yields null, the untagged "no reference record"
        /// item matches, because ReferenceEquals(null, null) is true.
        /// </summary>
        private void SetContextMnuRefRowChecked()
        {
            ReferenceRow selectedRow = document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass);
            foreach (ToolStripMenuItem item in ((ToolStripMenuItem)base.ContextMenuStrip.Items["reference"]).DropDownItems)
            {
                if (ReferenceEquals(item.Tag, selectedRow))
                {
                    item.Image = AcMapThemeUtilMgd.AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.CheckedGrayCircle.ToString(), null, true);
                }
                else
                {
                    item.Image = null;
                }
            }
        }

        /// <summary>
        /// Failed preconditions are thrown as ApplicationException and shown in the catch block.
        /// Exceptions of any other type are not caught here.
        /// </summary>
        private void DigitizeFeature_Click(object sender, EventArgs e)
        {
            try
            {
                if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }
                if (!utilityFClass.GeomFeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, utilityFClass.GeomFeatureClass.Caption));
                }
                // In ParentIsChild the parent feature is written to, so the parent's class must be
                // modifiable as well.
                if ((StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild) && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                }
                // When IsConnected(true) is false the handler does nothing and shows no message.
                if (document.Map.IsConnected(true))
                {
                    List<UtilityFeature> featurelist = new List<UtilityFeature>();
                    // The structure node's setting decides between one digitize call and a
                    // multiple-digitize call. A null result from either adds nothing to the list.
                    if (StructureNode.DigitizeMultipleFeatures)
                    {
                        UtilityFeature[] digitizedFeatures = utilityFClass.DigitizeMultiple(document);
                        if (digitizedFeatures != null)
                        {
                            featurelist.AddRange(digitizedFeatures);
                        }
                    }
                    else
                    {
                        UtilityFeature feature = utilityFClass.Digitize(document);
                        if (feature != null)
                        {
                            featurelist.Add(feature);
                        }
                    }
                    // The list is never null at this point. The Count check is what keeps
                    // HandleNewCreatedFeatures from reading element 0 of an empty list.
                    if ((featurelist != null) && (featurelist.Count > 0))
                    {
                        HandleNewCreatedFeatures(featurelist);
                        if (StructureNode.ShowDlgAfterCreateFeature)
                        {
                            // Opens the class form on the attribute FIDs of the new features, in
                            // the order they were created.
                            document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFids(featurelist));
                        }
                    }
                }
            }
            catch (ApplicationException exception)
            {
                MessageBox.Show(exception.Message, Resources.DigitizeFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Mirrors DigitizeFeature_Click, but converts existing drawing entities instead of
        /// digitizing. The geometry class is checked before the attribute class, so when both are
        /// read-only the message names the geometry class.
        /// </summary>
        private void CreateFeatureFromEntity_Click(object sender, EventArgs e)
        {
            try
            {
                if (!utilityFClass.GeomFeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, utilityFClass.GeomFeatureClass.Caption));
                }
                if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }
                if ((StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild) && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                }
                if (document.Map.IsConnected(true))
                {
                    List<UtilityFeature> featurelist = new List<UtilityFeature>();
                    if (StructureNode.DigitizeMultipleFeatures)
                    {
                        UtilityFeature[] convertedFeatures = utilityFClass.ConvertMultipleFeatures(document);
                        if (convertedFeatures != null)
                        {
                            featurelist.AddRange(convertedFeatures);
                        }
                    }
                    else
                    {
                        UtilityFeature feature = utilityFClass.ConvertFeature(document);
                        if (feature != null)
                        {
                            featurelist.Add(feature);
                        }
                    }
                    if ((featurelist != null) && (featurelist.Count > 0))
                    {
                        HandleNewCreatedFeatures(featurelist);
                        if (StructureNode.ShowDlgAfterCreateFeature)
                        {
                            document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFids(featurelist));
                        }
                    }
                }
            }
            catch (ApplicationException exception)
            {
                MessageBox.Show(exception.Message, Resources.CreateFromGeom, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Links a feature that already exists rather than creating one. The geometry class is not
        /// checked because nothing geometric is written. Which class must be modifiable depends on
        /// where the link column lives: this class for ParentIsParent, the parent's class for
        /// ParentIsChild.
        /// </summary>
        private void AddFeature_Click(object sender, EventArgs e)
        {
            try
            {
                if ((StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent) && !StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }
                if ((StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild) && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                }
                Feature feature = null;
                // With a map connection the user picks on the map; otherwise the feature comes
                // from the form's current record. Either source may return null, and then nothing
                // is linked.
                if (document.Map.IsConnected(true))
                {
                    feature = SelectFeatureFromGraphics();
                }
                else
                {
                    feature = SelectFeatureFromDialog();
                }
                if (feature != null)
                {
                    HandleNewCreatedFeatures(new FeatureList(feature));
                }
            }
            catch (ApplicationException exception)
            {
                MessageBox.Show(exception.Message, Resources.AddFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns the attribute FIDs in list order. For an empty list it returns an empty array.
        /// </summary>
        private long[] GetFids(List<UtilityFeature> flist)
        {
            long[] numArray = new long[flist.Count];
            for (int i = 0; i < flist.Count; i++)
            {
                numArray[i] = flist[i].AttrFeature.FID;
            }
            return numArray;
        }

        private void ShowDialog_Click(object sender, EventArgs e)
        {
            ShowDialog();
        }

        /// <summary>
        /// The confirmation defaults to No (Button2) because children are deleted too.
        /// </summary>
        private void DelFeatures_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.AskToDeleteFeatureAndChilds, Resources.DeleteFeatures, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    // Deletion runs inside the draw burst scope, which is disposed when
                    // DeleteFeatures returns or throws.
                    using (document.Map.InitiateDrawBurst())
                    {
                        DeleteFeatures();
                    }
                    // The result of DeleteFeatures is not checked, so the tree is rebuilt even
                    // after a partial deletion. The parent feature and parent node may both be
                    // null when this node sits at the root.
                    Feature parentFeature = GetParentFeature();
                    BaseViewNode parent = null;
                    if (base.Parent != null)
                    {
                        parent = (BaseViewNode)Parent;
                    }
                    StructureNode.BuildTreeView(parentFeature, parent);
                }
                catch (ApplicationException exception)
                {
                    MessageBox.Show(exception.Message, Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Highlights only the features of direct child nodes that are feature nodes, converted
        /// back to utility features so the document can highlight them.
        /// </summary>
        private void Highlight_Click(object sender, EventArgs e)
        {
            try
            {
                ICollection<UtilityFeature> featureCollection = utilityFClass.GetUtilityFeaturesFromAttrFeatures(GetFeatures());
                document.HighlightFeatures(featureCollection, false);
            }
            catch (ApplicationException exception)
            {
                MessageBox.Show(exception.Message, Resources.HighlightFeatures, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Only selects a feature in the workflow and writes nothing, so there is no modifiability
        /// check. IsConnected is called here with false, unlike the create handlers.
        /// </summary>
        private void SelectObject_Click(object sender, EventArgs e)
        {
            try
            {
                Feature feature = null;
                if (document.Map.IsConnected(false))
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
            catch (ApplicationException exception)
            {
                MessageBox.Show(exception.Message, Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void nodeContextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EnableDisableContextMnuItems();
            SetContextMnuRefRowChecked();
        }

        /// <summary>
        /// Digitize and create are enabled at the root, or under a feature parent unless the
        /// relation is ParentIsChild and a child already exists. In that case the parent's single
        /// column already holds one child FID. For example, a feature parent, ParentIsChild and one
        /// existing child disable both items.
        /// </summary>
        private void EnableDisableContextMnuItems()
        {
            if (!HasParent || ((HasParent && ((BaseViewNode)base.Parent).IsFeature) && ((StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild) || !HasChildFeatures())))
            {
                base.ContextMenuStrip.Items["digitize"].Enabled = true;
                base.ContextMenuStrip.Items["createfromnative"].Enabled = true;
            }
            else
            {
                base.ContextMenuStrip.Items["digitize"].Enabled = false;
                base.ContextMenuStrip.Items["createfromnative"].Enabled = false;
            }
            // Add always needs a feature parent to link to, and follows the same ParentIsChild
            // rule as digitize.
            if (HasParent && ((BaseViewNode)base.Parent).IsFeature)
            {
                if ((StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild) || !HasChildFeatures())
                {
                    base.ContextMenuStrip.Items["add"].Enabled = true;
                }
                else
                {
                    base.ContextMenuStrip.Items["add"].Enabled = false;
                }
            }
            else
            {
                base.ContextMenuStrip.Items["add"].Enabled = false;
            }
            // Delete and highlight have nothing to act on until at least one child feature exists.
            if (HasChildFeatures())
            {
                base.ContextMenuStrip.Items["delete"].Enabled = true;
                base.ContextMenuStrip.Items["highlight"].Enabled = true;
            }
            else
            {
                base.ContextMenuStrip.Items["delete"].Enabled = false;
                base.ContextMenuStrip.Items["highlight"].Enabled = false;
            }
        }

        /// <summary>
        /// Marks this node as a grouping node. Child nodes and EnableDisableContextMnuItems test
        /// this flag to decide whether a parent can take a link.
        /// </summary>
        public override bool IsFeature
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Collects features only from direct children flagged IsFeature and skips any other child.
        /// ShowDialog and Highlight_Click both use this set.
        /// </summary>
        public override FeatureList GetFeatures()
        {
            FeatureList list = new FeatureList();
            for (int i = 0; i < Nodes.Count; i++)
            {
                BaseViewNode node = (BaseViewNode) Nodes[i];
                if (node.IsFeature)
                {
                    list.AddRange(node.GetFeatures());
                }
            }
            return list;
        }

        /// <summary>
        /// Unlike GetFeatures, this asks every child, whatever its kind, and each child's own
        /// override decides how deep to go.
        /// </summary>
        public override FeatureList GetAllFeatures()
        {
            FeatureList list = new FeatureList();
            foreach (TreeNode node in Nodes)
            {
                list.AddRange(((BaseViewNode) node).GetAllFeatures());
            }
            return list;
        }

        /// <summary>
        /// Returns null both when this node is the root and when its parent is not a feature node.
        /// </summary>
        public override Feature GetParentFeature()
        {
            Feature feature = null;
            if (base.Parent != null && ((BaseViewNode) base.Parent).IsFeature)
            {
                feature = ((BaseViewNode) base.Parent).Feature;
            }
            return feature;
        }

        /// <summary>
        /// Opens the class form restricted to the FIDs that GetFeatures returns.
        /// </summary>
        public override void ShowDialog()
        {
            document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFeatures().FIDs);
        }

        /// <summary>
        /// Concatenates each child's checks in node order.
        /// </summary>
        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            List<FeatureCheckPair> list = new List<FeatureCheckPair>();
            foreach (TreeNode node in Nodes)
            {
                list.AddRange(((BaseViewNode) node).GetFeatureChecks());
            }
            return list;
        }
    }
}
