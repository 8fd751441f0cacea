using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// Represents a single featureclass, its relations to parent WfStructureNodes and its relations to child WfStructureNodes.
    /// </summary>
    public sealed class WfFClassNode : WfStructureNode
    {
        /// <summary>
        /// Initializes a newly created instance of the WfFClassNode class.
        /// </summary>
        /// <param name="doc">The current document.</param>
        /// <param name="featureclass">The featureclass that this WfFClassNode is assigned to.</param>
        /// <param name="relation">The relation that connects this WfStructureNode with its parent WfStructureNode.</param>
        public WfFClassNode(Document doc, FeatureClass featureclass, Relation relation) : base(doc, featureclass, relation)
        {
            // The icon key follows the feature class type, and the view nodes built later use it.
            this.SetTreeIcon();
        }

        /// <summary>
        /// Finds the WfStructureNode for a feauture and expands the StructureNodeViewTree accordingly to focus on this feature.
        /// </summary>
        /// <param name="feature">The feature in the structurenode that the TreeView is to be built around. 
        /// Will create an exception if the passed feature does not belong to this node or one of its subnodes.</param>
        public override void SelectObject(Feature feature)
        {
            // Only features of this node's own class are accepted.
            if (feature.FeatureClass != FeatureClass)
                throw new ArgumentException(Properties.Resources.InvalidFeature);

            // Not for me, let BuildTreeView or higherlevel nodes build the new tree
            if (!HasParent && TreeView == null)
                throw new ApplicationException(Properties.Resources.RootNodeHasNoTreeView);

            // Root node ?
            if (!HasParent)
            {
                // Clear old TreeView
                foreach (var o in this.TreeView.Nodes)
                    ((BaseViewNode)o).Clear();
                // Old top-level nodes are cleared before removal so their subtrees are released.
                this.TreeView.Nodes.Clear();

                // Add a new FClassNode on top-level
                FClassViewNode fn = new FClassViewNode(this, document, ImageKey);
                this.TreeView.Nodes.Add(fn);

                // Add a FeatureNode that encapsulates the Feature to achieve uniformity in the subsequent handling
                FeatureViewNode f = new FeatureViewNode(this, this.document, this.ImageKey, feature);
                fn.Nodes.Add(f);

                // Let the child nodes "BuildTreeView" so that they will add a node for their respective feature class to the tree
                fn.Expand();
                // The class node is expanded before the children are built. The feature node is
                // expanded only after its whole subtree exists.
                foreach (WfStructureNode n in this.Nodes)
                    n.BuildTreeView(feature, f);

                // Setting the Expanded property doesn't work until we set up the complete tree, so use the Expand method instead
                f.Expand();
            }
            // Not root-node, ask the parent node to find the corresponding parent feature for the passed feature and call SelectObject on it
            else
            {
                // The parent feature is resolved and the parent node handles the selection, so the
                // view is always rebuilt from the top.
                Feature parentfeature = this.GetParentNodeFeatureForFeature(feature);

                if (parentfeature != null)
                    ParentNode.SelectObject(parentfeature);
            }
        }

        /// <summary>
        /// Creates the XXXViewNodes for the represented FeatureClass and all childnodes.
        /// </summary>
        /// <param name="parentfeatue">The feature the child nodes are to be built about.</param>
        /// <param name="parentviewnode">The parent viewnode where the new viewnode should be added to.</param>
        public override void BuildTreeView(Feature parentfeatue, BaseViewNode parentviewnode)
        {
            // A null parent view node is valid only for a root node that has a TreeView.
            if ((parentviewnode == null && HasParent) || (parentviewnode == null && TreeView == null))
                throw new ArgumentException(Properties.Resources.InvalidParentViewNode);

            // The parent feature's class must match this node's side of the parent relation. A
            // null parent feature skips the check.
            if (((parentfeatue != null) && (this.RelationType == WfStructureNodeRelationType.ParentIsParent && ParentRelation.ParentFeatureClass != parentfeatue.FeatureClass)
                || ((parentfeatue != null) && (RelationType == WfStructureNodeRelationType.ParentIsChild && ParentRelation.ChildFeatureClass != parentfeatue.FeatureClass))))
                throw new ArgumentException(Properties.Resources.InvalidParentFeature);

            // Build the base node
            BaseViewNode fn = null; // Fearureclass node for the treeview
            if (this.FeatureClass.Type == FeatureClassType.Label)
                fn = new LabelFClassViewNode(this, this.document, this.ImageKey);
            else
                fn = new FClassViewNode(this, this.document, this.ImageKey);

            // Root-Node, add it to the treeview
            if (parentviewnode == null)
            {
                foreach (var o in this.TreeView.Nodes)
                    ((BaseViewNode)o).Clear();
                this.TreeView.Nodes.Clear();

                this.TreeView.Nodes.Add(fn);
            }
            // Not a root-Node, add the fclassnode to the parentnodes childs
            else
            {
                // Look for an existing node with the same featurclass node and feature. If there is such a node, remove it and insert the new node after the removed node.
                int inspos = -1;
                // Backwards removal keeps indices valid. inspos ends at the lowest matching index,
                // and the new node is inserted there.
                for (int i = parentviewnode.Nodes.Count - 1; i >= 0; i--)
                {
                    if (((BaseViewNode)parentviewnode.Nodes[i]).StructureNode == this)
                    {
                        // Remove old one from parentviewnode.Nodes
                        parentviewnode.Nodes.RemoveAt(i);

                        inspos = i;
                    }
                }

                // Readd the new one at the same index
                if (inspos > -1)
                {
                    // The newnode is added on the same tree-level at the old position
                    parentviewnode.Nodes.Insert(inspos, fn);
                }
                // No existing node was found, just add the new node to the parent
                else
                    parentviewnode.Nodes.Add(fn);

            }

            // Now create a new node or one node for each of the related features, call the childnodes to create their nodes
            if (parentfeatue != null)
            {
                FeatureList flist = this.GetFeaturesForParentNodeFeature(parentfeatue);
                foreach (Feature f in flist)
                {
                    FeatureViewNode fvn = new FeatureViewNode(this, this.document, this.ImageKey, f);
                    fn.Nodes.Add(fvn);

                    foreach (WfStructureNode n in this.Nodes)
                        n.BuildTreeView(f, fvn);

                    // Setting the Expanded property doesn't work until we set up the complete tree, so use the Expand method instead
                    fvn.Expand();
                }

                // Empty child class nodes are still built when there are no related features, so
                // the tree shape stays the same.
                if (flist.Count == 0)
                {
                    foreach (WfStructureNode n in this.Nodes)
                        n.BuildTreeView(null, fn);
                }
            }
            else // rootnode, there cannot be any related features, so pass null as current feature
            {
                foreach (WfStructureNode n in this.Nodes)
                    n.BuildTreeView(null, fn);
            }

            fn.Expand();
        }

        /// <summary>
        /// Gets the relevant structurenode for a feature.
        /// </summary>
        /// <param name="feature">The feature the structurenode is to be found for.</param>
        /// <returns>The structurenode found for the specified feature.</returns>
        public override WfStructureNode GetStructureNodeForFeature(Feature feature)
        {
            WfStructureNode ret = null;

            // The deepest match found last in child order wins. Null means no match.
            if (feature.FeatureClass == FeatureClass)
                ret = this;
            else
                foreach (WfStructureNode n in Nodes)
                {
                    WfStructureNode r = null;
                    r = n.GetStructureNodeForFeature(feature);
                    if (r != null)
                        ret = r;
                }

            return ret;
        }
        /// <summary>
        /// Types not listed fall back to "Empty". Each key must exist in the TreeView's image list
        /// for an icon to appear.
        /// </summary>
        private void SetTreeIcon()
        {
            switch (FeatureClass.Type)
            {
                case FeatureClassType.Attribute:
                    ImageKey = "Attribute";
                    break;
                case FeatureClassType.Label:
                    ImageKey = "Label";
                    break;
                case FeatureClassType.LineString:
                    ImageKey = "LineString";
                    break;
                case FeatureClassType.Point:
                    ImageKey = "Point";
                    break;
                case FeatureClassType.Polygon:
                    ImageKey = "Polygon";
                    break;
                case FeatureClassType.Collection:
                    ImageKey = "Collection";
                    break;
                default:
                    ImageKey = "Empty";
                    break;
            }
        }
    }
}
