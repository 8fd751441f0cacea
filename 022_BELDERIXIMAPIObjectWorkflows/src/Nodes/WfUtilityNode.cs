using System;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// Node for displaying utility featureclasses.
    /// </summary>
    public sealed class WfUtilityNode : WfStructureNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="utilityfeatureclass">The utility featureclass.</param>
        /// <param name="relation">The relation to the parent featureclass</param>
        public WfUtilityNode(Document doc, UtilityFeatureClass utilityfeatureclass, Relation relation)
            : base(doc, utilityfeatureclass.AttrFeatureClass, relation)
        {
            _utilityFClass = utilityfeatureclass;
            // Utility nodes always use the attribute icon; no type-based lookup is done.
            ImageKey = "Attribute";
        }

        private UtilityFeatureClass _utilityFClass;

        /// <summary>
        /// The UtilityFeatureClass holding the featureclasses: attribute, blade, geometry and wrapper
        /// </summary>
        public UtilityFeatureClass UtilityFClass
        {
            get { return _utilityFClass; }
        }

        /// <summary>
        /// Selects a feature in a TreeView.
        /// The TreeView has to be set with the TreeView property.
        /// </summary>
        /// <param name="feature">Feature that should be selected</param>
        public override void SelectObject(Feature feature)
        {
            // Both attribute and geometry features are accepted; geometry features are mapped to
            // their attribute feature.
            if (feature.FeatureClass != FeatureClass && feature.FeatureClass != UtilityFClass.GeomFeatureClass)
            {
                throw new ArgumentException(Resources.InvalidFeature);
            }

            if (!HasParent && TreeView == null)
            {
                throw new ApplicationException(Resources.RootNodeHasNoTreeView);
            }
            
            // Change selected feature to the attribute feature if the feature is a geometry one.
            Feature f = feature;
            if(feature.FeatureClass == UtilityFClass.GeomFeatureClass)
            {
                // FID_ATTR on a geometry feature holds the id of its attribute feature.
                if (!feature.Attributes["FID_ATTR"].IsDBNull)
                {
                    f = FeatureClass.GetFeature(feature.Attributes["FID_ATTR"].ValueLong);
                }
                else
                {
                    throw new ApplicationException(string.Format(Resources.FeatureHasNoRelation,
                            feature.FeatureClass.Caption, feature.FID.ToString(), FeatureClass.Caption));
                }
            }

            // Add a new viewnode only if the node has no parent node
            if (!HasParent)
            {
                // Remove all nodes (root nodes to)
                foreach (BaseViewNode node in TreeView.Nodes)
                {
                    node.Clear();
                }
                TreeView.Nodes.Clear();

                // Add a new FClassViewNode
                FClassViewNode fclassviewnode = new FClassViewNode(this, document, ImageKey);
                TreeView.Nodes.Add(fclassviewnode);

                // Create the node for the feature
                FeatureViewNode fviewnode = new FeatureViewNode(this, document, ImageKey, f);
                fclassviewnode.Nodes.Add(fviewnode);

                fclassviewnode.Expand();

                // Start for treeview for childs
                foreach (WfStructureNode node in Nodes)
                {
                    // Children are built from the attribute feature, since the relations are
                    // defined on the attribute class.
                    node.BuildTreeView(f, fviewnode);
                }
                fviewnode.Expand();
            }
            else
            {
                // Get the parent feature for the attribute feature and select it on the parent node
                Feature pf = GetParentNodeFeatureForFeature(f);
                if (pf != null)
                {
                    ParentNode.SelectObject(pf);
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
            if ((parentviewnode == null && HasParent) || (parentviewnode == null && TreeView == null))
            {
                throw new ArgumentException(Resources.InvalidParentViewNode);
            }
            if ((parentfeatue != null && RelationType 
                == WfStructureNodeRelationType.ParentIsParent && ParentRelation.ParentFeatureClass != parentfeatue.FeatureClass) ||
                (parentfeatue != null && RelationType == 
                WfStructureNodeRelationType.ParentIsChild && ParentRelation.ChildFeatureClass != parentfeatue.FeatureClass))
            {
                throw new ArgumentException(Resources.InvalidParentFeature);
            }

            // Unlike WfFClassNode, the view node type is always the same, whatever the class type.
            BaseViewNode fclassViewNode = new UtilityFClassViewNode(this, document, ImageKey);
            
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
                // Scans backwards so removals do not shift unchecked entries; the lowest matching
                // position is kept for reinsertion.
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
                    UtilityFeatureViewNode fviewnode = new UtilityFeatureViewNode(this, document, ImageKey, f);
                    fclassViewNode.Nodes.Add(fviewnode);

                    foreach (WfStructureNode node in Nodes)
                    {
                        node.BuildTreeView(f, fviewnode);
                    }

                    fviewnode.Expand();
                }

                // With no features, child class headers are still built under this view node.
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

            // A geometry feature maps to this node too, because it belongs to the same utility
            // class.
            if (feature.FeatureClass == FeatureClass || feature.FeatureClass == UtilityFClass.GeomFeatureClass)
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
                        foundNode = childNode;
                    }
                }
            }

            return foundNode;
        }
    }
}
