/*
 * Represents a utility feature class, which has an attribute feature class and a geometry feature
 * class, as one node of a workflow structure and builds that node's part of a tree view. The node
 * is keyed on the attribute class, and a geometry feature is mapped to its attribute feature
 * through FID_ATTR before selection. SelectObject either rebuilds the whole TreeView when this
 * node has no parent or passes the related parent feature up to ParentNode. BuildTreeView adds the
 * attribute features related to a parent feature and recurses into every child structure node,
 * without any extra subtree per feature.
 */
using System;
using System.Data.SqlTypes;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using GOW=BELDERIX.IM.CH.ObjectWorkflows;
using GOWF=BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    public sealed class WfUtilityNode : WfStructureNode
    {
        private UtilityFeatureClass _utilityFClass = null;

        /// <summary>
        /// The base node is built on the attribute class, so FeatureClass means the attribute class
        /// throughout this type; the geometry class is reached only through UtilityFClass.
        /// </summary>
        public WfUtilityNode(Document doc,UtilityFeatureClass utilityfeatureclass,Relation relation)
            :base(doc,utilityfeatureclass.AttrFeatureClass,relation)
        {
            _utilityFClass=utilityfeatureclass;
            ImageKey="Attribute";
        }

        /// <summary>
        /// Read-only; set once by the constructor.
        /// </summary>
        public UtilityFeatureClass UtilityFClass
        {
            get
            {
                return _utilityFClass;
            }
        }

        #region Public functions

        public override void SelectObject(Feature feature)
        {
            // Features of the geometry class are accepted as well and are translated to their
            // attribute feature below.
            if(feature.FeatureClass!=FeatureClass && feature.FeatureClass!=UtilityFClass.GeomFeatureClass)
            {
                throw new ArgumentException(Properties.Resources.InvalidFeature);
            }

            if(HasParent==false && base.TreeView==null)
            {
                throw new ApplicationException(Properties.Resources.RootNodeHasNoTreeView);
            }

            Feature TreeFeature=feature;
            if(feature.FeatureClass==UtilityFClass.GeomFeatureClass)
            {
                // A geometry feature whose FID_ATTR is null has no attribute feature, so selection
                // fails with a message naming both classes and the feature's FID.
                if(feature.Attributes["FID_ATTR"].IsDBNull==true)
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FeatureHasNoRelation,feature.FeatureClass.Caption,
                        feature.FID.ToString(),this.FeatureClass.Caption));
                }

                // FID_ATTR holds the FID of the attribute feature. From here on only the attribute
                // feature is used, both for display and for finding the parent.
                TreeFeature=this.FeatureClass.GetFeature(feature.Attributes["FID_ATTR"].ValueLong);
            }

            // Start building from the root
            if(HasParent==false)
            {
                // First - clear tree
                foreach(BaseViewNode node in TreeView.Nodes)
                {
                    node.Clear();
                }

                TreeView.Nodes.Clear();

                // Create initial nodes and build from root
                FClassViewNode fcvnode=new FClassViewNode(this,this.document,this.ImageKey);
                TreeView.Nodes.Add(fcvnode);

                FeatureViewNode fvnode=new FeatureViewNode(this,this.document,this.ImageKey,TreeFeature);
                fcvnode.Nodes.Add(fvnode);
                fcvnode.Expand();

                foreach(WfStructureNode node in this.Nodes)
                {
                    node.BuildTreeView(TreeFeature,fvnode);
                }

                fvnode.Expand();
            }
                // Pass on call to parent
            else
            {
                // The lookup uses the attribute feature; if no parent feature is found, nothing is
                // selected.
                Feature parentfeature=GetParentNodeFeatureForFeature(TreeFeature);
                if(parentfeature!=null)
                {
                    ParentNode.SelectObject(parentfeature);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the compound node's BuildTreeView, but uses utility view node
        /// types and adds no compound child subtree.
        /// </summary>
        public override void BuildTreeView(Feature parentfeatue, BaseViewNode parentviewnode)
        {
            // A null parentviewnode is allowed only for a root node that has a TreeView.
            if((parentviewnode==null && HasParent) || (parentviewnode==null && TreeView==null))
            {
                throw new ArgumentException(Properties.Resources.InvalidParentViewNode);
            }

            // The parent feature must belong to the side of ParentRelation named by RelationType:
            // the parent class for ParentIsParent, the child class for ParentIsChild.
            if ((parentfeatue != null && RelationType == WfStructureNodeRelationType.ParentIsParent &&
                ParentRelation.ParentFeatureClass != parentfeatue.FeatureClass) ||
                (parentfeatue != null && RelationType == WfStructureNodeRelationType.ParentIsChild &&
                ParentRelation.ChildFeatureClass != parentfeatue.FeatureClass))
            {
                throw new ArgumentException(Properties.Resources.InvalidParentFeature);
            }

            BaseViewNode bvnode= new UtilityFClassViewNode(this, this.document, this.ImageKey);

            // Root node
            if (parentviewnode == null)
            {
                // First - clear tree
                foreach (BaseViewNode node in TreeView.Nodes)
                {
                    node.Clear();
                }

                TreeView.Nodes.Clear();

                TreeView.Nodes.Add(bvnode);
            }
                // Others
            else
            {
                // To preserve order, replace current the node for this StructureNode

                int index = -1;
                // The backward scan removes every view node owned by this structure node and keeps
                // the lowest index, so the new node takes the place of the first old one and
                // sibling order is kept.
                for (int i = parentviewnode.Nodes.Count - 1; i >= 0; i--)
                {
                    if (((BaseViewNode)parentviewnode.Nodes[i]).StructureNode == this) // ref equality check
                    {
                        parentviewnode.Nodes.RemoveAt(i);
                        index = i;
                    }
                }

                if (index > -1)
                {
                    parentviewnode.Nodes.Insert(index, bvnode);
                }
                else
                {
                    parentviewnode.Nodes.Add(bvnode);
                }
            }

            if (parentfeatue != null)
            {
                FeatureList fl = GetFeaturesForParentNodeFeature(parentfeatue);
                foreach (Feature feature in fl)
                {
                    UtilityFeatureViewNode ufvnode = new UtilityFeatureViewNode(this, this.document, this.ImageKey, feature);
                    bvnode.Nodes.Add(ufvnode);

                    foreach (WfStructureNode node in Nodes)
                    {
                        node.BuildTreeView(feature, ufvnode);
                    }

                    ufvnode.Expand();
                }

                // With no related features, child structure nodes are still built with a null
                // feature, so their class nodes appear under this one.
                if (fl.Count == 0)
                {
                    foreach (WfStructureNode node in Nodes)
                    {
                        node.BuildTreeView(null, bvnode);
                    }
                }
            }
            else
            {
                foreach (WfStructureNode node in Nodes)
                {
                    node.BuildTreeView(null, bvnode);
                }
            }

            bvnode.Expand();
        }

        /// <summary>
        /// Returns WorkflowStructureNode for given feature
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public override WfStructureNode GetStructureNodeForFeature(Feature feature)
        {
            WfStructureNode result = null;

            // Both the attribute and the geometry class map to this node. Otherwise children are
            // searched, the last non-null result is kept, and null is returned if none matches.
            if (feature.FeatureClass == FeatureClass || feature.FeatureClass == UtilityFClass.GeomFeatureClass)
            {
                result = this;
            }
            else
            {
                foreach (WfStructureNode node in Nodes)
                {
                    WfStructureNode testnode = node.GetStructureNodeForFeature(feature);

                    if (testnode != null)
                    {
                        result = testnode;
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
