/*
 * Represents a compound line or area feature class as one node of a workflow structure and builds
 * that node's part of a tree view. SelectObject accepts a feature of this class or of its compound
 * child class and climbs through ParentNode until it reaches a node without a parent. That node
 * clears the TreeView and rebuilds it from the chosen root feature. BuildTreeView then works
 * downward: for each feature related to the parent feature, it adds a feature view node and a
 * compound child subtree from BuildCompoundSubTree, then calls BuildTreeView on every child
 * structure node. GetStructureNodeForFeature searches the same hierarchy to find the node that
 * owns a feature.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using GOW=BELDERIX.IM.CH.ObjectWorkflows;
using GOWF=BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// Only compound line or compound area feature classes are accepted; compound child features
    /// are reached through the class's CompoundChildFeatureClass, not through a separate structure
    /// node.
    /// </summary>
    public sealed class WfCompoundNode : WfStructureNode
    {
        /// <summary>
        /// Starts as an empty list; the setter replaces the reference rather than copying the list.
        /// </summary>
        private List<GOWF.FeatureCheck> _CompoundChildFeatureChecks = new List<BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks.FeatureCheck>();
        private bool _showDlgAfterCreateCompoundChild = false;
        /// <summary>
        /// Starts true, while _showDlgAfterCreateCompoundChild starts false; this class only stores
        /// both flags and never reads them.
        /// </summary>
        private bool _digitizeMultipleCompoundChildFeatures = true;

        /// <summary>
        /// The base constructor runs before the type check, so an unsupported class raises
        /// ArgumentException only after the base node is built.
        /// </summary>
        public WfCompoundNode(Document doc, FeatureClass featureclass, Relation parentrelation)
            :base(doc,featureclass,parentrelation)
        {
            if(featureclass.Type!=FeatureClassType.CompoundLineFeature && featureclass.Type!=FeatureClassType.CompoundAreaFeature)
            {
                throw new ArgumentException(Properties.Resources.InvalidFClass);
            }

            // Set to true for every compound node; the icon is then chosen from the class type
            // that has just been validated.
            DigitizeMultipleFeatures=true;
            SetTreeIcon();
        }

        #region Public structures
        /// <summary>
        /// Checks for CompoundChild features
        /// </summary>
        public List<GOWF.FeatureCheck> CompoundChildFeatureChecks
        {
            get
            {
                return _CompoundChildFeatureChecks;
            }
            set
            {
                _CompoundChildFeatureChecks = value;
            }
        }

        /// <summary>
        /// Shows up the properties dialog automatically after created new CompoundChild features for the parent
        /// </summary>
        public bool ShowDlgAfterCreateCompoundChild
        {
            get
            {
                return _showDlgAfterCreateCompoundChild;
            }
            set
            {
                _showDlgAfterCreateCompoundChild = value;
            }
        }

        public bool DigitizeMultipleCompoundChildFeatures
        {
            get
            {
                return _digitizeMultipleCompoundChildFeatures;
            }
            set
            {
                _digitizeMultipleCompoundChildFeatures = value;
            }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Rebuilds the tree around the given feature. When this node is the root, it rebuilds
        /// here; otherwise it passes the related parent feature up to ParentNode.
        /// </summary>
        public override void SelectObject(Feature feature)
        {
            if(feature.FeatureClass!=this.FeatureClass && feature.FeatureClass!=FeatureClass.CompoundChildFeatureClass)
            {
                throw new ArgumentException(Properties.Resources.InvalidFeature);
            }

            // A root node needs a TreeView to draw into, while a non-root node only forwards the
            // call and may have none.
            if(HasParent==false && base.TreeView==null)
            {
                throw new ApplicationException(Properties.Resources.RootNodeHasNoTreeView);
            }

            // Comp child selection - called on behalf of the comp parent
            if(feature.FeatureClass==FeatureClass.CompoundChildFeatureClass && feature.CompoundParentFeature!=null)
            {
                // A compound child that has a parent is replaced by that parent. A child whose
                // CompoundParentFeature is null continues below with the child itself.
                SelectObject(feature.CompoundParentFeature);
                return;
            }

            // Start building from the root
            if(HasParent==false)
            {
                // Reached by a compound child without a parent, which cannot be shown as the root
                // feature.
                if(feature.FeatureClass!=this.FeatureClass)
                {
                    throw new ArgumentException(Properties.Resources.InvalidFeature);
                }

                // First - clear tree
                foreach(BaseViewNode node in TreeView.Nodes)
                {
                    node.Clear();
                }

                TreeView.Nodes.Clear();

                // Create initial nodes and build from root
                FClassViewNode fcvnode=new FClassViewNode(this,this.document,this.ImageKey);
                TreeView.Nodes.Add(fcvnode);

                FeatureViewNode fvnode=new FeatureViewNode(this,this.document,this.ImageKey,feature);
                fcvnode.Nodes.Add(fvnode);
                // The compound child subtree is built before the child structure nodes;
                // BuildCompoundSubTree inserts it at index 0, so it stays the first entry under
                // the feature.
                BuildCompoundSubTree(feature,fvnode);
                fcvnode.Expand();

                foreach(WfStructureNode node in this.Nodes)
                {
                    node.BuildTreeView(feature,fvnode);
                }

                fvnode.Expand();
            }
                // Pass on call to parent
            else
            {
                // If no parent feature is found, nothing is selected and the current tree is left
                // unchanged.
                Feature parentfeature=GetParentNodeFeatureForFeature(feature);
                if(parentfeature!=null)
                {
                    ParentNode.SelectObject(parentfeature);
                }
            }
        }

        /// <summary>
        /// Adds this node's class view under parentviewnode, or as the only top node when
        /// parentviewnode is null. It then fills that view with the features related to
        /// parentfeatue, each with its compound children and the recursive output of every child
        /// structure node.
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

            BaseViewNode bvnode=null;

            // Label node
            if (base.FeatureClass.Type == FeatureClassType.Label)
            {
                bvnode = new LabelFClassViewNode(this, this.document, this.ImageKey);
            }
            else
            {
                bvnode = new FClassViewNode(this, this.document, this.ImageKey);
            }

            // Root node
            if(parentviewnode==null)
            {
                // First - clear tree
                foreach(BaseViewNode node in TreeView.Nodes)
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

                int index=-1;
                // The backward scan removes every view node already owned by this structure node
                // and leaves index at the lowest such position. For example, in [A, X, B, X] where
                // both X belong here, positions 3 and then 1 are removed, index ends at 1, and the
                // insert yields [A, new, B].
                for(int i=parentviewnode.Nodes.Count-1;i>=0;i--)
                {
                    if(((BaseViewNode)parentviewnode.Nodes[i]).StructureNode==this) // ref equality check
                    {
                        parentviewnode.Nodes.RemoveAt(i);
                        index=i;
                    }
                }

                if (index > -1)
                {
                    parentviewnode.Nodes.Insert(index, bvnode);
                }
                else
                {
                    // No earlier view existed for this structure node, so the new one goes at the
                    // end.
                    parentviewnode.Nodes.Add(bvnode);
                }
            }

            // Add in new subtree now

            //Featurelist might be empty if the node is the root node and HasParent==false
            if(parentfeatue!=null)
            {
                FeatureList fl=GetFeaturesForParentNodeFeature(parentfeatue);
                foreach(Feature feature in fl)
                {
                    FeatureViewNode fvnode=new FeatureViewNode(this,this.document,this.ImageKey,feature);
                    bvnode.Nodes.Add(fvnode);
                    BuildCompoundSubTree(feature,fvnode);

                    // Process each child node in turn
                    foreach(WfStructureNode node in this.Nodes)
                    {
                        node.BuildTreeView(feature,fvnode);
                    }

                    fvnode.Expand();
                }

                if(fl.Count==0)
                {
                    // Add empty compound nodes first to be consistent with nodes without any features below
                     BuildCompoundSubTree(null,bvnode);

                    // Child structure nodes are still called with a null feature, so their empty
                    // class nodes appear directly under bvnode.
                    foreach(WfStructureNode node in Nodes)
                    {
                        node.BuildTreeView(null,bvnode);
                    }
                }
            }
            else
            {
                // Add empty compound nodes first to be consistent with nodes without any features below
                BuildCompoundSubTree(null,bvnode);

                // Process each child node in turn
                foreach(WfStructureNode node in Nodes)
                {
                    node.BuildTreeView(null,bvnode);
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
            WfStructureNode result=null;

            // Both this class and its compound child class map to this node. Otherwise each child
            // is asked in turn; if more than one returns a node, the last one found is kept, and
            // null is returned when none matches.
            if(feature.FeatureClass==FeatureClass || feature.FeatureClass==FeatureClass.CompoundChildFeatureClass)
            {
                result=this;
            }
            else
            {
                foreach(WfStructureNode node in Nodes)
                {
                    WfStructureNode testnode;

                    testnode=node.GetStructureNodeForFeature(feature);

                    if(testnode!=null)
                    {
                        result=testnode;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Puts a fresh compound child class node at position 0 of parentviewnode. When parent is
        /// given, it adds one view node per compound child feature; a null parent leaves the class
        /// node empty.
        /// </summary>
        public void BuildCompoundSubTree(Feature parent, BaseViewNode parentviewnode)
        {
            // The parent must be of this compound class itself, not of its compound child class.
            if(parent!=null && parent.FeatureClass!=FeatureClass)
            {
                throw new ArgumentException(Properties.Resources.InvalidFeature);
            }

            // delete CompoundChildFClassViews first
			for ( int i = parentviewnode.Nodes.Count - 1; i >= 0; i-- )
			{
				// Only nodes whose exact type is CompoundChildFClassViewNode are removed, so
				// repeated calls leave a single compound child class node.
				if ( parentviewnode.Nodes[i].GetType() == typeof(CompoundChildFClassViewNode) )
				{
					parentviewnode.Nodes.RemoveAt(i);
				}

			}


			CompoundChildFClassViewNode ccfcvnode=new CompoundChildFClassViewNode(this,this.document,this.ImageKey);
			parentviewnode.Nodes.Insert(0,ccfcvnode);

			if(parent!=null)
            {
                FeatureList fl=GetCompoundChilds(parent);
                foreach(Feature feature in fl)
                {
                    CompoundChildFeatureViewNode ccnode=new CompoundChildFeatureViewNode(this,this.document,feature);
                    ccfcvnode.Nodes.Add(ccnode);
                }
            }

            ccfcvnode.Expand();
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Sets the treenode icon according to the feature class type
        /// </summary>
        private void SetTreeIcon()
        {
            switch(this.FeatureClass.Type)
            {
                case FeatureClassType.CompoundAreaFeature:
                    ImageKey="CompoundPolygon";
                    break;
                case FeatureClassType.CompoundLineFeature:
                    ImageKey="CompoundLineString";
                    break;
                default:
                    ImageKey="Empty";
                    break;
            }
        }

        #endregion

        #region Helper functions
        /// <summary>
        /// Gets a list of compound CHILD features for the given parent feature
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        private FeatureList GetCompoundChilds(Feature parent)
        {
            FeatureList result=new FeatureList();

            // Children are found by their FID_PARENT column matching the parent's FID; a parent
            // with FID 42 gives the filter "FID_PARENT = 42". The results are collected into a new
            // FeatureList.
            result.AddRange(FeatureClass.CompoundChildFeatureClass.GetFeatures("FID_PARENT = "+parent.FID.ToString()));

            return result;
        }
        #endregion
    }
}
