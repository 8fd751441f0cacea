using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// Node for featureclasses
    /// </summary>
    public sealed class WfFClassNode : WfStructureNode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">The Document</param>
        /// <param name="featureclass">The featureclass</param>
        /// <param name="relation">The relation to the parent featureclass</param>
        public WfFClassNode(Document doc, FeatureClass featureclass, Relation relation)
            : base(doc, featureclass, relation)
        {
            // The image key must be set at construction because every view node built later is
            // created with ImageKey.
            SetTreeIcon();
        }

        /// <summary>
        /// Selects a feature in a TreeView.
        /// The TreeView has to be set with the TreeView property.
        /// </summary>
        /// <param name="feature">Feature that should be selected</param>
        public override void SelectObject(Feature feature)
        {
            if (feature.FeatureClass != FeatureClass)
            {
                throw new ArgumentException(Resources.InvalidFeature);
            }

            // A root node has no parent to delegate to, so it can only show the feature in its own
            // TreeView.
            if (!HasParent && TreeView == null)
            {
                throw new ApplicationException(Resources.RootNodeHasNoTreeView);
            }

            // Add a new viewnode only if the node has no parent node
            if (!HasParent)
            {
                // Remove all nodes (root nodes to)
                foreach (BaseViewNode node in TreeView.Nodes)
                {
                    // Each view node is cleared before the tree's node list is emptied, so their
                    // child nodes are cleared too.
                    node.Clear();
                }
                TreeView.Nodes.Clear();

                // Add new FClassViewNode
                FClassViewNode fclassviewnode = new FClassViewNode(this, document, ImageKey);
                TreeView.Nodes.Add(fclassviewnode);

                // Add new FeatureViewNode
                FeatureViewNode fviewnode = new FeatureViewNode(this, document, ImageKey, feature);
                fclassviewnode.Nodes.Add(fviewnode);
                fclassviewnode.Expand();

                // Start for treeview for childs
                foreach (WfStructureNode node in Nodes)
                {
                    // Only the chosen feature is shown at the root; each child structure node then
                    // fills in the features related to it.
                    node.BuildTreeView(feature, fviewnode);
                }
                fviewnode.Expand();
            }
            else
            {
                // Get the parent feature for the feature and select it on the parent node
                Feature f = GetParentNodeFeatureForFeature(feature);
                if (f != null)
                {
                    // A child node cannot show a feature alone, so it walks up to the root's
                    // feature and rebuilds the tree from there.
                    ParentNode.SelectObject(f);
                }
            }
        }

        /// <summary>
        /// Builds the TreeView based on a viewnode and a parent feature of the featureclass.
        /// </summary>
        /// <param name="parentfeatue">The parent feature of the features</param>
        /// <param name="parentviewnode">The parent viewnode the tree should be build on</param>
        public override void BuildTreeView(Feature parentfeatue, BaseViewNode parentviewnode)
        {
            // A null view node is allowed only for a root node that has a TreeView to build into.
            if ((parentviewnode == null && HasParent) || (parentviewnode == null && TreeView == null))
            {
                throw new ArgumentException(Resources.InvalidParentViewNode);
            }
            // The parent feature must come from the class on the parent side of this node's
            // relation, which depends on the relation direction.
            if ((parentfeatue != null && RelationType == 
                WfStructureNodeRelationType.ParentIsParent && ParentRelation.ParentFeatureClass != parentfeatue.FeatureClass) ||
                (parentfeatue != null && RelationType == 
                WfStructureNodeRelationType.ParentIsChild && ParentRelation.ChildFeatureClass != parentfeatue.FeatureClass))
            {
                throw new ArgumentException(Resources.InvalidParentFeature);
            }

            BaseViewNode fclassViewNode = null;

            // Label classes get their own view node type; every other class type uses
            // FClassViewNode.
            if (FeatureClass.Type == FeatureClassType.Label)
            {
                fclassViewNode = new LabelFClassViewNode(this, document, ImageKey);
            }
            else
            {
                fclassViewNode = new FClassViewNode(this, document, ImageKey);
            }

            if (parentviewnode == null)
            {
                // Remove all nodes (root nodes to)
                foreach (BaseViewNode node in TreeView.Nodes)
                {
                    node.Clear();
                }
                TreeView.Nodes.Clear();

                TreeView.Nodes.Add(fclassViewNode);
            }
            else
            {
                // Check for existing nodes and remove them
                int index = -1;
                // Scans backwards so RemoveAt does not shift entries still to be checked; index
                // ends at the lowest matching position.
                for (int i = parentviewnode.Nodes.Count - 1; i >= 0; i--)
                {
                    if (((BaseViewNode)parentviewnode.Nodes[i]).StructureNode == this)
                    {
                        parentviewnode.Nodes.RemoveAt(i);
                        index = i;
                    }
                }

                // Insert new node on the old node position or add the node
                if (index > -1)
                {
                    // Reinserting at the old position keeps sibling order stable when the branch
                    // is rebuilt.
                    parentviewnode.Nodes.Insert(index, fclassViewNode);
                }
                else
                {
                    parentviewnode.Nodes.Add(fclassViewNode);
                }
            }

            if (parentfeatue != null)
            {
                // Get the features for the node
                FeatureList fl = GetFeaturesForParentNodeFeature(parentfeatue);

                // Add all features to the document
                foreach (Feature f in fl)
                {
                    FeatureViewNode fviewnode = new FeatureViewNode(this, document, ImageKey, f);
                    fclassViewNode.Nodes.Add(fviewnode);

                    foreach (WfStructureNode node in Nodes)
                    {
                        // Recursion goes one level per child structure node, so the view tree
                        // depth matches the structure depth.
                        node.BuildTreeView(f, fviewnode);
                    }

                    fviewnode.Expand();
                }

                // With no matching features, child nodes are still built empty so their class
                // headers stay visible.
                if (fl.Count == 0)
                {
                    foreach (WfStructureNode node in Nodes)
                    {
                        node.BuildTreeView(null, fclassViewNode);
                    }
                }
            }
            else
            {
                foreach (WfStructureNode node in Nodes)
                {
                    node.BuildTreeView(null, fclassViewNode);
                }
            }

            fclassViewNode.Expand();
        }

        /// <summary>
        /// Gets the structure node containing the feature
        /// </summary>
        /// <param name="feature">Feature in the TreeNode</param>
        /// <returns>Structure node containing the feature</returns>
        public override WfStructureNode GetStructureNodeForFeature(Feature feature)
        {
            WfStructureNode foundNode = null;

            // Classes are compared by reference, so the feature must come from the same
            // FeatureClass instance.
            if (feature.FeatureClass == FeatureClass)
            {
                foundNode = this;
            }
            else
            {
                foreach (WfStructureNode node in Nodes)
                {
                    // Call GetStructureNodeForFeature for all child nodes
                    // If node found assign the node to the foundNode variable
                    WfStructureNode childNode = node.GetStructureNodeForFeature(feature);
                    if (childNode != null)
                    {
                        // If several children match, the last one found wins.
                        foundNode = childNode;
                    }
                }
            }

            return foundNode;
        }

        /// <summary>
        /// Sets the Icon of the TreeView depending on the featureclass type.
        /// </summary>
        private void SetTreeIcon()
        {
            // These keys must match image names in the TreeView's image list; unlisted types get
            // "Empty".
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
