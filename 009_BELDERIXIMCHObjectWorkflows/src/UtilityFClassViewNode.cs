/*
 * Provides a tree-view node that stands for a utility feature class inside an object workflow
 * tree: it groups child nodes that hold individual features and offers a context menu to digitize,
 * convert, link, delete, highlight, show and select them. Feature lists, deletion and feature
 * checks are gathered by delegating to the child nodes, while this node reports IsFeature as false
 * and reads its parent node's feature whenever a relation has to be written. Menu item
 * availability is recomputed each time the menu opens, from whether a parent feature node exists,
 * the relation type and whether child features exist. After features are created or linked, the
 * relation column is written on either the new feature or the parent feature, and then the
 * structure node rebuilds the tree or selects the object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.App;

using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

using IMResources = Autodesk.Map.IM.ImageResources.Desktop;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// Sealed node type whose structure node must be a WfUtilityNode; its own state is the two
    /// fields below plus the inherited Nodes collection of child view nodes.
    /// </summary>
    public sealed class UtilityFClassViewNode : BaseViewNode
    {
        #region Private fields

        /// <summary>
        /// Workflow document used for map access, dialogs, highlighting and the connection's
        /// reference rows; it is kept because the menu handlers run long after construction.
        /// </summary>
        private Autodesk.Map.IM.Forms.Document document;
        /// <summary>
        /// Utility class taken from the structure node; it supplies the geometry class (checked for
        /// modifiability and picked on the map), the attribute class (resolved through the FID_ATTR
        /// column), and the digitize and convert operations.
        /// </summary>
        private UtilityFeatureClass utilityFClass;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor to initialize the view node with all it's relevant stuff. Should not be able to initialize the feature
        /// here because it would do a query to the database for every feature in map. There are methods that assure the existence
        /// of the feature when it really is needed.
        /// </summary>
        /// <param name="structurenode">WfStructureNode</param>
        /// <param name="doc">The document of the object workflow</param>
        /// <param name="imagekey">Feature class image key for image list</param>
        public UtilityFClassViewNode(
            WfStructureNode structurenode,
            Document doc,
            string imagekey)
            : base(structurenode)
        {
            // The same key is used for the normal and selected state, so the icon does not change
            // when the node is selected.
            ImageKey = imagekey;
            SelectedImageKey = imagekey;
            Text = StructureNode.FeatureClass.Caption;
            document = doc;

            // The cast requires the structure node to be a WfUtilityNode; any other structure node
            // type throws InvalidCastException here, before the menu is built.
            utilityFClass = ((WfUtilityNode)StructureNode).UtilityFClass;

            // Build the context menu item
            ContextMenuStrip = new ContextMenuStrip();
            // Building the menu reads the feature class's reference rows from the connection once,
            // so the reference submenu lists the rows known at construction time.
            BuildContextMnu();
        }
        #endregion

        #region Public and protected methods

        /// <summary>
        /// Flags that the classified nodetype is not a feature
        /// </summary>
        public override bool IsFeature
        {
            // A class node groups features but is not one itself, so GetFeatures of a node of this
            // type skips such children, and GetParentFeature returns null below it.
            get { return false; }
        }

        /// <summary>
        /// Called to delete all features referenced to by this node
        /// </summary>
        /// <returns>bool</returns>
        public override bool DeleteFeatures()
        {

            // Both the node's feature class and the utility geometry class must be modifiable in
            // the current job; if either fails, a warning is shown and false is returned before
            // any child is touched.
            if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption), Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (!utilityFClass.GeomFeatureClass.ModifiableInSelectedJob)
            {
                MessageBox.Show(string.Format(Properties.Resources.FeatureClassNotModifiable, utilityFClass.GeomFeatureClass.Caption), Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Deletion is delegated to each child in order; the first child that returns false
            // stops the loop and makes the whole call return false, so later children are not
            // asked. With no children the method returns true.
            foreach (BaseViewNode node in Nodes)
            {
                if (!node.DeleteFeatures())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Method to get all selected features referenced to by this classified noda
        /// </summary>
        /// <returns>FeatureList</returns>
        public override FeatureList GetFeatures()
        {
            FeatureList flist = new FeatureList();

            foreach (BaseViewNode node in Nodes)
            {
                // Only children that report IsFeature contribute, so nested class nodes are
                // skipped here, unlike GetAllFeatures, which asks every child.
                if (node.IsFeature)
                {
                    flist.AddRange(node.GetFeatures());
                }
            }

            return flist;
        }

        /// <summary>
        /// Method to get all features referenced to by this classified node, regardless of node state
        /// </summary>
        /// <returns>FeatureList</returns>
        public override FeatureList GetAllFeatures()
        {
            FeatureList flist = new FeatureList();
            foreach (BaseViewNode node in Nodes)
            {
                // Every child is asked regardless of IsFeature, so features below nested class
                // nodes are included through their own GetAllFeatures.
                flist.AddRange(node.GetAllFeatures());
            }

            return flist;
        }

        /// <summary>
        /// Method to recieve the parent feature of current classified node
        /// </summary>
        /// <returns>Feature</returns>
        public override Feature GetParentFeature()
        {
            Feature feature = null;

            // Returns null when there is no parent node or the parent is itself a class node; the
            // cast assumes the parent is a BaseViewNode.
            if (Parent != null && ((BaseViewNode)Parent).IsFeature)
            {
                feature = ((BaseViewNode)Parent).Feature;
            }

            return feature;
        }

        /// <summary>
        /// Method to show dialog based on feature referenced to by the classified node
        /// </summary>
        public override void ShowDialog()
        {
            // Opens the dialog of the node's feature class on the FIDs collected by GetFeatures;
            // with no feature children that FID list is empty.
            document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFeatures().FIDs);
        }

        /// <summary>
        /// Method to recieve all feature checks related to the selected feature(s) of the classified node
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<FeatureCheckPair> GetFeatureChecks()
        {
            System.Collections.Generic.List<FeatureCheckPair> fclist = new System.Collections.Generic.List<FeatureCheckPair>();

            foreach (BaseViewNode node in Nodes)
            {
                // Checks are collected from every child, not only from feature children as in
                // GetFeatures.
                fclist.AddRange(node.GetFeatureChecks());
            }

            return fclist;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Method that builds the context menu for the utilityfeatureclass node
        /// </summary>
        private void BuildContextMnu()
        {
            // Create menu items and define their context sensitive availabillity
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DigitizeFeature, null, new EventHandler(DigitizeFeature_Click), "digitize"));
            // Items are added with string keys such as digitize, add and delete;
            // EnableDisableContextMnuItems and SetContextMnuRefRowChecked look them up by these
            // keys, and a key that does not match makes the indexer return null and the following
            // property access throw.
            ContextMenuStrip.Items["digitize"].Image = IMResources.IconAsImage.Digitize;

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.CreateFromGeom, null, new EventHandler(CreateFeatureFromEntity_Click), "createfromnative"));

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.AddFeature, null, new EventHandler(AddFeature_Click), "add"));

            // Linking an existing feature needs a relation column to write into, so with
            // NoRelation the add item is hidden for good; it is still enabled or disabled on each
            // opening but stays invisible.
            if (StructureNode.RelationType == WfStructureNodeRelationType.NoRelation)
            {
                ContextMenuStrip.Items["add"].Visible = false;
            }

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.DeleteFeatures, null, new EventHandler(DelFeatures_Click), "delete"));
            ContextMenuStrip.Items["delete"].Image = IMResources.IconAsImage.DeleteFeature;

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            // The reference submenu has no click handler of its own; each of its drop-down items
            // calls SelectRefRow_Click.
            ToolStripMenuItem refmenu = new ToolStripMenuItem(Properties.Resources.RefRecords, null, null, "reference");
            ContextMenuStrip.Items.Add(refmenu);

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.ShowDlgForm, null, new EventHandler(ShowDialog_Click), "show"));
            ContextMenuStrip.Items["show"].Image = IMResources.IconAsImage.Attributes;

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.HighlightFeatures, null, new EventHandler(Highlight_Click), "highlight"));
            ContextMenuStrip.Items["highlight"].Image = IMResources.IconAsImage.HighlightFeature;

            ContextMenuStrip.Items.Add(new ToolStripSeparator());

            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Properties.Resources.SelectObject, null, new EventHandler(SelectObject_Click), "select"));
            ContextMenuStrip.Items["select"].Image = IMResources.IconAsImage.SelectFeature;

            // Enable states and the reference checkmark are refreshed every time the menu opens,
            // so they reflect the tree and the connection at that moment rather than at
            // construction.
            ContextMenuStrip.Opening += new CancelEventHandler(nodeContextMnu_Opening);

            // Add all ref record items
            refmenu.DropDownItems.Add(new ToolStripMenuItem(Properties.Resources.NoRefRecord, null, new EventHandler(SelectRefRow_Click), "norefrow"));
            // The first drop-down item has no Tag, which SelectRefRow_Click treats as clearing the
            // selection; each reference row of the feature class follows with the row in Tag and a
            // key made from refrow_ plus the row name.
            foreach (ReferenceRow row in document.Connection.ReferenceRows[StructureNode.FeatureClass])
            {
                ToolStripMenuItem menu_item = new ToolStripMenuItem(row.Name, null, new EventHandler(SelectRefRow_Click), "refrow_" + row.Name);
                menu_item.Tag = row;
                refmenu.DropDownItems.Add(menu_item);
            }
        }

        /// <summary>
        /// Method that will do the job of enable/disable context menu items depending on the node state
        /// </summary>
        private void EnableDisableContextMnuItems()
        {
            // Node has no parent or with parent that is not a feature. Ok to create and add
            // New features MUST have parent or use Digitize command
            if (!HasParent || ((HasParent && ((BaseViewNode)Parent).IsFeature)) &&
                ((StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild) || (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !HasChildFeatures())))
            {
                // Because && binds tighter than ||, the condition reads: no parent at all, or a
                // parent that is a feature node together with either a relation other than
                // ParentIsChild or no child features yet. For example, a node under a feature node
                // with ParentIsChild and one existing child feature gets digitize and convert
                // disabled, because the parent's single relation column would be overwritten; a
                // node with no parent keeps both enabled whatever the relation.
                ContextMenuStrip.Items["digitize"].Enabled = true;
                ContextMenuStrip.Items["createfromnative"].Enabled = true;
            }
            else
            {
                // Reached for a parent that is a class node, or for a ParentIsChild node whose
                // parent already has a child feature.
                ContextMenuStrip.Items["digitize"].Enabled = false;
                ContextMenuStrip.Items["createfromnative"].Enabled = false;
            }

            // Does the node have a parent feature and has no child features?
            if (HasParent && ((BaseViewNode)Parent).IsFeature)
            {
                // Linking an existing feature needs a parent feature to write the relation into;
                // ParentIsChild additionally requires that no child feature exists yet, the same
                // rule as for digitizing.
                if ((StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild) || (!HasChildFeatures()))
                {
                    ContextMenuStrip.Items["add"].Enabled = true;
                }
                else
                {
                    ContextMenuStrip.Items["add"].Enabled = false;
                }
            }
            else
            {
                // Without a parent feature node there is nothing to link to, so add stays disabled
                // even when the relation type would allow it.
                ContextMenuStrip.Items["add"].Enabled = false;
            }

            // Setting related context menu items
            // Has child feature(s)
            if (HasChildFeatures())
            {
                // Delete and highlight act only on child features, so they are enabled only while
                // HasChildFeatures reports some.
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
        /// Method that will mark the reference row tool strip menu items depending on their checked status
        /// </summary>
        private void SetContextMnuRefRowChecked()
        {
            // The connection holds the currently selected reference row for this feature class;
            // the loop below marks the menu item that carries it.
            ReferenceRow selected = document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass);

            foreach (ToolStripMenuItem menuItem in ((ToolStripMenuItem)ContextMenuStrip.Items["reference"]).DropDownItems)
            {
                // Comparing each Tag with the selected row marks only the matching item; the
                // norefrow item has a null Tag, so it is marked when selected is null.
                if ((ReferenceRow)menuItem.Tag == selected)
                {
                    menuItem.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.GetIcon(Autodesk.Map.IM.ImageResources.Desktop.IconNames.CheckmarkPositive).ToBitmap();
                }
                else
                {
                    // Clearing the image on non-matching items removes a checkmark left over from
                    // an earlier opening.
                    menuItem.Image = null;
                }
            }
        }

        /// <summary>
        /// Method to ask user to select a feature from current graphics
        /// </summary>
        /// <returns>Feature</returns>
        private Feature SelectFeatureFromGraphics()
        {
            Feature selectedFeature;
            FeatureClass selectedFClass;
            int selectedFCClassIndex;
            int selectedFCFeatureIndex;

            // The user picks a feature on the map; the out values report the picked feature and
            // its class, and the two index values are not used afterwards.
            document.Map.ChooseFeature(string.Format(Properties.Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.Caption), out selectedFeature, out selectedFClass, out selectedFCClassIndex, out selectedFCFeatureIndex);
            if (selectedFClass == null)
            {
                // A null class is treated as nothing picked, so null is returned without a
                // message.
                return null;
            }

            // Check that user has select right attribute feature
            if (selectedFClass != utilityFClass.GeomFeatureClass)
            {
                // The pick must come from the utility's geometry class; a feature of any other
                // class is refused, and its class caption is shown to the user.
                MessageBox.Show(string.Format(Properties.Resources.WrongSelectedFeature, selectedFClass.Caption), Properties.Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }

            // Check that the selected UtilityFeature has relation to the attribute feature needed
            Feature feature = null;
            // The geometry feature points to its attribute feature through the FID_ATTR column; a
            // database null means no linked attribute feature, so the user is told and null is
            // returned.
            if (selectedFeature.Attributes["FID_ATTR"].IsDBNull)
            {
                MessageBox.Show(string.Format(Properties.Resources.FeatureHasNoRelation, selectedFClass.Caption, selectedFeature.FID.ToString(), utilityFClass.AttrFeatureClass.Caption), Properties.Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            else
            {
                // The result is the attribute feature loaded by that id, not the picked geometry
                // feature; for example, a picked geometry with FID_ATTR 1234 yields attribute
                // feature 1234.
                feature = utilityFClass.AttrFeatureClass.GetFeature(selectedFeature.Attributes["FID_ATTR"].ValueLong);
            }

            return feature;
        }

        /// <summary>
        /// Method to ask user to select a feature from current dialog form
        /// </summary>
        /// <returns>Feature</returns>
        private Feature SelectFeatureFromDialog()
        {
            Feature feature = null;
            // The user confirms that the record currently shown in the feature class dialog should
            // be used; Cancel returns null.
            if (MessageBox.Show(Properties.Resources.SelectAFeatureFromDlg, Properties.Resources.SelectFeature, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // An empty record set in the dialog also returns null; otherwise the feature is
                // loaded by the Fid() of the dialog's record.
                if (document.Dialogs.Item(StructureNode.FeatureClass).Record.Count > 0)
                {
                    feature = StructureNode.FeatureClass.GetFeature(document.Dialogs.Item(StructureNode.FeatureClass).Record.Fid());
                }
            }
            return feature;
        }

        /// <summary>
        /// Th method will add or insert a new created feature depending on node relation type
        /// </summary>
        /// <param name="featurelist"></param>
        private void HandleNewCreatedFeatures(FeatureList featurelist)
        {
            // The parent node is read even for NoRelation; the other relation types need its
            // Feature to write and save the link.
            BaseViewNode parentNode = (BaseViewNode)Parent;
            for (int i = 0; i < featurelist.Count; i++)
            {
                Feature feature = featurelist[i];
                // Check that the new created feature really was created for this class (not child to another class)
                if (feature.FeatureClass == this.StructureNode.FeatureClass)
                {
                    switch (StructureNode.RelationType)
                    {
                        case WfStructureNodeRelationType.NoRelation:
                            break;
                        case WfStructureNodeRelationType.ParentIsParent:
                            // Your the child, do not change the parent name column (pointer to your parent)
                            // But modify the child name column (pointer to your new child)
                            feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = parentNode.Feature.FID;
                            // ParentIsParent: the new feature stores the parent's FID in its
                            // ChildColumnName column and is saved. For example, parent FID 17 and
                            // new feature FID 42 leave 17 in the new feature's column.
                            StructureNode.FeatureClass.UpdateFeature(ref feature);
                            break;
                        case WfStructureNodeRelationType.ParentIsChild:
                            // Your the Parent, alter you own fields
                            parentNode.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = feature.FID;
                            // ParentIsChild: the parent stores the new feature's FID in that
                            // column and the parent is saved, so with the same numbers the
                            // parent's column becomes 42. The local copy exists because a property
                            // cannot be passed by ref. With several new features, each write
                            // replaces the previous one, so the last feature in the list stays
                            // linked.
                            Feature pf = parentNode.Feature;
                            parentNode.Feature.FeatureClass.UpdateFeature(ref pf);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Create new node structure
            if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
            {
                // After linking, the tree below the parent node is rebuilt from the parent feature
                // so the new child nodes appear.
                StructureNode.BuildTreeView(parentNode.Feature, parentNode);
            }
            else
            {
                // NoRelation has no parent link to rebuild from, so the first feature is selected
                // instead; this needs a non-empty list.
                StructureNode.SelectObject(featurelist[0]);
            }
        }

        /// <summary>
        /// Performs the same steps as the FeatureList overload, applied to the attribute feature of
        /// each utility feature; the digitize and convert handlers use this overload, and
        /// AddFeature_Click uses the other.
        /// </summary>
        private void HandleNewCreatedFeatures(List<UtilityFeature> featurelist)
        {
            BaseViewNode parentNode = (BaseViewNode)Parent;
            for (int i = 0; i < featurelist.Count; i++)
            {
                // Only the attribute feature is compared and linked; the utility feature's
                // geometry side is not touched here.
                Feature feature = featurelist[i].AttrFeature;
                // Check that the new created feature really was created for this class (not child to another class)
                if (feature.FeatureClass == this.StructureNode.FeatureClass)
                {
                    switch (StructureNode.RelationType)
                    {
                        case WfStructureNodeRelationType.NoRelation:
                            break;
                        case WfStructureNodeRelationType.ParentIsParent:
                            // Your the child, do not change the parent name column (pointer to your parent)
                            // But modify the child name column (pointer to your new child)
                            feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = parentNode.Feature.FID;
                            StructureNode.FeatureClass.UpdateFeature(ref feature);
                            break;
                        case WfStructureNodeRelationType.ParentIsChild:
                            // Your the Parent, alter you own fields
                            parentNode.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = feature.FID;
                            Feature pf = parentNode.Feature;
                            parentNode.Feature.FeatureClass.UpdateFeature(ref pf);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Create new node structure
            if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
            {
                StructureNode.BuildTreeView(parentNode.Feature, parentNode);
            }
            else
            {
                // Selects the attribute feature of the first utility feature, which again needs a
                // non-empty list.
                StructureNode.SelectObject(featurelist[0].AttrFeature);
            }
        }

        /// <summary>
        /// Method to extract the FID of the attribute feature of a list of utilityfeatures
        /// </summary>
        /// <param name="flist"></param>
        /// <returns></returns>
        private long[] GetFids(List<UtilityFeature> flist)
        {
            // The result has one slot per utility feature, in list order; for example, attribute
            // FIDs 5 and 9 give {5, 9}, and an empty list gives an empty array.
            long[] fids = new long[flist.Count];

            for (int i = 0; i < flist.Count; i++)
            {
                fids[i] = flist[i].AttrFeature.FID;
            }
            return fids;
        }
        #endregion

        #region UI events

        //
        // Context menu
        //
        private void nodeContextMnu_Opening(object sender, CancelEventArgs e)
        {
            // Runs on every opening; e.Cancel is never set, so the menu always opens after the
            // states are refreshed.
            EnableDisableContextMnuItems();
            SetContextMnuRefRowChecked();
        }

        private void SelectRefRow_Click(object sender, EventArgs e)
        {
            // Tag holds the ReferenceRow set in BuildContextMnu, or null for the no-reference
            // item.
            ReferenceRow selectedRow = (ReferenceRow)((ToolStripMenuItem)sender).Tag;
            if (selectedRow == null)
            {
                // A null Tag clears the selected reference row for this feature class and returns
                // without selecting anything.
                document.Connection.ReferenceRows.DeleteSelection(StructureNode.FeatureClass);
                return;
            }
            document.Connection.ReferenceRows.SelectReferenceRow(selectedRow);
        }

        private void DigitizeFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in the order node class, geometry class, then parent class for
                // ParentIsChild, because that relation saves the parent feature afterwards; the
                // first failure is thrown as ApplicationException and shown by the catch below.
                if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }

                if (!utilityFClass.GeomFeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, utilityFClass.GeomFeatureClass.Caption));
                }

                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild)
                {
                    if (!StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                    }
                }

                // Without a connected map the handler returns without a message and without
                // digitizing.
                if (!document.Map.IsConnected(true))
                {
                    return;
                }

                List<UtilityFeature> ulist = new List<UtilityFeature>();

                // DigitizeMultipleFeatures chooses between a single digitize and several; a null
                // result from either call adds nothing to the list.
                if (StructureNode.DigitizeMultipleFeatures)
                {
                    UtilityFeature[] uflist = utilityFClass.DigitizeMultiple(document);
                    if (uflist != null)
                    {
                        ulist.AddRange(uflist);
                    }
                }
                else
                {
                    UtilityFeature nf = utilityFClass.Digitize(document);
                    if (nf != null)
                    {
                        ulist.Add(nf);
                    }
                }

                // Add or insert new featurelist
                if (ulist != null && ulist.Count > 0)
                {
                    // Relation columns are written and saved first; the dialog, if configured,
                    // then opens on the attribute FIDs taken from GetFids.
                    HandleNewCreatedFeatures(ulist);
                    if (StructureNode.ShowDlgAfterCreateFeature)
                    {
                        document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFids(ulist));
                    }
                }
            }
            catch (ApplicationException ex)
            {
                // Only ApplicationException is caught here; any other exception thrown while
                // digitizing leaves the handler.
                MessageBox.Show(ex.Message, Properties.Resources.DigitizeFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void CreateFeatureFromEntity_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the same checks as DigitizeFeature_Click, but the geometry class comes
                // first, so when both classes are locked the geometry class message is shown.
                if (!utilityFClass.GeomFeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, utilityFClass.GeomFeatureClass.Caption));
                }

                if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                }

                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild)
                {
                    if (!StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                    }
                }

                if (!document.Map.IsConnected(true))
                {
                    return;
                }

                List<UtilityFeature> ulist = new List<UtilityFeature>();

                if (StructureNode.DigitizeMultipleFeatures)
                {
                    // ConvertMultipleFeatures and ConvertFeature take the place of the digitize
                    // calls; the rest of the flow matches DigitizeFeature_Click.
                    UtilityFeature[] uflist = utilityFClass.ConvertMultipleFeatures(document);
                    if (uflist != null)
                    {
                        ulist.AddRange(uflist);
                    }
                }
                else
                {
                    UtilityFeature nf = utilityFClass.ConvertFeature(document);
                    if (nf != null)
                    {
                        ulist.Add(nf);
                    }
                }

                // Add or insert new featurelist
                if (ulist != null && ulist.Count > 0)
                {
                    HandleNewCreatedFeatures(ulist);
                    if (StructureNode.ShowDlgAfterCreateFeature)
                    {
                        document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFids(ulist));
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.CreateFromGeom, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void AddFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking if it's ok to open dialog
                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent)
                {
                    // ParentIsParent writes into the linked feature, so its own class must be
                    // modifiable; ParentIsChild writes into the parent, so the parent class is
                    // checked instead. NoRelation has no check because the add item is hidden for
                    // it.
                    if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
                    }
                }

                if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild)
                {
                    if (!StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
                    }
                }

                // Select feature from whatever is the current selection method - Map or Dialog?
                Feature feature = null;
                // A connected map means the feature is picked on the map; otherwise the current
                // record of the feature class dialog is used.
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
                    // An existing feature is linked, not created, through the FeatureList
                    // overload; a null pick does nothing.
                    HandleNewCreatedFeatures(new FeatureList(feature));
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.AddFeature, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ShowDialog_Click(object sender, EventArgs e)
        {
            ShowDialog();
        }

        private void DelFeatures_Click(object sender, EventArgs e)
        {
            // The second button, Cancel, is the default, so pressing Enter does not delete.
            if (MessageBox.Show(Properties.Resources.AskToDeleteFeatureAndChilds, Properties.Resources.DeleteFeatures, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                try
                {
                    // Deletion runs inside the draw burst returned by the map, which is disposed
                    // when the block ends.
                    using (document.Map.InitiateDrawBurst())
                    {
                        // The boolean result is not checked, so the tree is rebuilt whether or not
                        // every child was deleted.
                        DeleteFeatures();
                    }

                    // The parent feature is null when there is no parent feature node; both it and
                    // the parent node are passed to BuildTreeView as found.
                    Feature parentFeature = GetParentFeature();
                    BaseViewNode parentNode = null;
                    if (Parent != null)
                    {
                        parentNode = (BaseViewNode)Parent;
                    }
                    StructureNode.BuildTreeView(parentFeature, parentNode);
                }
                catch (System.ApplicationException ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void Highlight_Click(object sender, EventArgs e)
        {
            try
            {
                // The attribute features of the feature children are mapped to their utility
                // features before they are highlighted.
                document.HighlightFeatures(utilityFClass.GetUtilityFeaturesFromAttrFeatures(GetFeatures()), false);
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.HighlightFeatures, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SelectObject_Click(object sender, EventArgs e)
        {
            try
            {
                Feature feature = null;
                // IsConnected is called with false here, where the add, digitize and convert
                // handlers pass true; a connected map leads to picking on the map, and otherwise
                // the dialog record is used.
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
                    // The picked attribute feature is handed to the structure node to select, and
                    // no relation is written.
                    StructureNode.SelectObject(feature);
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
