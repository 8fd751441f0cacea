using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// Specialised WfStructureNode to support an area topology.
    /// </summary>
    public sealed class WfAreaTopoNode : WfStructureNode
    {
        /// <summary>
        /// The area topology whose centroid class is this node's feature class. Its line, edge and
        /// centroid mapping classes feed the line subtree.
        /// </summary>
        private AreaTopology _topology;
        /// <summary>
        /// Checks for features of the topology's line class, kept apart from the checks on centroid
        /// features.
        /// </summary>
        private List<FeatureCheck> _topoLineFeatureChecks = new List<FeatureCheck>();
        private bool _showDlgAfterCreateTopoLine;
        private bool _digitizeMultipleTopoLineFeatues;

        /// <summary>
        /// Initializes a newly created instance of the WfAreaTopoNode class.
        /// </summary>
        /// <param name="doc">The current document.</param>
        /// <param name="topo">The area topology this WfAreaTopoNode is assigned to..</param>
        /// <param name="parentrelation">The relation that connects this WfStructureNode with its parent WfStructureNode.</param>
        public WfAreaTopoNode(Document doc, AreaTopology topo, Relation parentrelation)
            : base(doc, topo.CentroidClass, parentrelation)
        {
            this._topology = topo;
            this.ImageKey = "Centroid";
        }

        /// <summary>
        /// Gets the area topology that is assigned to this WfAreaTopoNode.
        /// </summary>
        public AreaTopology Topology
        {
            get { return this._topology; }
        }
        /// <summary>
        /// Gets or sets the list of FeatureChecks that are performed on features of the linear featureclass of the area topology.
        /// </summary>
        public List<FeatureCheck> TopoLineFeatureChecks
        {
            get { return _topoLineFeatureChecks; }
            set { _topoLineFeatureChecks = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if a edit dialog is shown after a new line feature is completed.
        /// </summary>
        public bool ShowDlgAfterCreateTopoLine
        {
            get { return _showDlgAfterCreateTopoLine; }
            set { _showDlgAfterCreateTopoLine = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if mulitple line feaures are digitized within one command.
        /// </summary>
        public bool DigitizeMultipleTopoLineFeatues
        {
            get { return _digitizeMultipleTopoLineFeatues; }
            set { _digitizeMultipleTopoLineFeatues = value; }
        }

        /// <summary>
        /// Finds the WfStructureNode for a feauture and expands the StructureNodeViewTree accordingly to focus on this feature.
        /// </summary>
        /// <param name="feature">The feature in the structurenode that the TreeView is to be built around. 
        /// Will create an exception if the passed feature does not belong to this node or one of its subnodes.</param>
        public override void SelectObject(Feature feature)
        {
            // Only centroid features of this node are accepted. Features of child nodes have to be
            // routed through their own structure node.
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
                // Each old top-level node is cleared before the collection is emptied, so its
                // subtree is released and not just detached.
                this.TreeView.Nodes.Clear();

                // Add a new FClassNode on top-level
                FClassViewNode fn = new FClassViewNode(this, document, ImageKey);
                this.TreeView.Nodes.Add(fn);

                // Add a FeatureNode that encapsulates the Feature to achieve uniformity in the subsequent handling
                FeatureViewNode f = new FeatureViewNode(this, this.document, this.ImageKey, feature);
                fn.Nodes.Add(f);

                // Add the subtopology
                BuildTopologySubTree(feature, f);

                // Let the child nodes "BuildTreeView" so that they will add a node for their respective feature class to the tree
                fn.Expand();
                foreach (WfStructureNode n in this.Nodes)
                    n.BuildTreeView(feature, f);

                // Setting the Expanded property doesn't work until we set up the complete tree, so use the Expand method instead
                f.Expand();
            }
            // Not root-node, ask the parent node to find the corresponding parent feature for the passed feature and call SelectObject on it
            else
            {
                // A node that is not the root has no view of its own, so the view is rebuilt from
                // the parent feature. If no parent feature is found, nothing changes.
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

            // A null parent view node is allowed only for a root node that owns a TreeView.
            if ((parentviewnode == null && HasParent) || (parentviewnode == null && TreeView == null))
                throw new ArgumentException(Properties.Resources.InvalidParentViewNode);

            // The parent feature must be of the class on this node's side of the parent relation:
            // the relation's parent class for ParentIsParent, the child class for ParentIsChild. A
            // null parent feature skips this check.
            if (((parentfeatue != null) && (this.RelationType == WfStructureNodeRelationType.ParentIsParent && ParentRelation.ParentFeatureClass != parentfeatue.FeatureClass)
                || ((parentfeatue != null) && (RelationType == WfStructureNodeRelationType.ParentIsChild && ParentRelation.ChildFeatureClass != parentfeatue.FeatureClass))))
                throw new ArgumentException(Properties.Resources.InvalidParentFeature);

            // Build the base node
            BaseViewNode fn = null; // Fearureclass node for the treeview
            // Label classes get their own class node type. Every other class type shares
            // FClassViewNode.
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
                // Walks backwards so RemoveAt does not shift indices still to be visited. After
                // the loop, inspos holds the lowest index that matched, so the rebuilt node takes
                // the first old position. For example, a match at index 2 gives an insert at 2.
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
                // One FeatureViewNode is made per related centroid, and each one gets its own line
                // subtree and child structure subtrees.
                FeatureList flist = this.GetFeaturesForParentNodeFeature(parentfeatue);
                foreach (Feature f in flist)
                {
                    FeatureViewNode fvn = new FeatureViewNode(this, this.document, this.ImageKey, f);
                    fn.Nodes.Add(fvn);

                    // Add the subtopology
                    BuildTopologySubTree(f, fvn);

                    foreach (WfStructureNode n in this.Nodes)
                        n.BuildTreeView(f, fvn);

                    // Setting the Expanded property doesn't work until we set up the complete tree, so use the Expand method instead
                    fvn.Expand();
                }

                // With no related centroids, an empty line subtree and empty child class nodes are
                // still built, so the tree shape does not depend on the data.
                if (flist.Count == 0)
                {
                    this.BuildTopologySubTree(null, fn);

                    foreach (WfStructureNode n in this.Nodes)
                        n.BuildTreeView(null, fn);
                }
            }
            else // rootnode, there cannot be any related features, so pass null as current feature
            {
                // With no parent feature there is nothing to list, but the empty subtree is built
                // so that the class nodes appear.
                this.BuildTopologySubTree(null, fn);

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
            // The match found last wins: a later child match overwrites an earlier one. Null means
            // no node in this subtree has the feature's class.
            WfStructureNode ret = null;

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
        /// Adds an area topology subtree of the WfStructureView's tree.
        /// </summary>
        /// <param name="centroid">The topology's centroid feature. Set tu null to build the subtree that does not belong to any instance.</param>
        /// <param name="parentviewnode">The BaseViewNode to add this structurenode under. This node has to belong to the correct featureclassnode.</param>
        public void BuildTopologySubTree(Feature centroid, BaseViewNode parentviewnode)
        {
            // A null centroid is allowed and builds the line class node with no features.
            if (centroid != null && centroid.FeatureClass != this.Topology.CentroidClass)
                throw new ArgumentException(Properties.Resources.InvalidCentroid);


            // Iterate through the child nodes of the parentviewnode, and remove nodes that match our structurenode.
            for (int i = parentviewnode.Nodes.Count - 1; i >= 0; i--)
            {
                BaseViewNode bvn = (BaseViewNode)parentviewnode.Nodes[i];

                // Any existing line class node is removed, whichever structure node built it, so
                // repeated calls never add a second one. The exact type is compared, so derived
                // types are not removed.
                if (parentviewnode.Nodes[i].GetType() == typeof(AreaTopoLineFClassViewNode))
                {
                    // Remove old one from parentviewnode.Nodes
                    parentviewnode.Nodes.RemoveAt(i);
                }
            }

            // Add the base viewnode.
            AreaTopoLineFClassViewNode fn = new AreaTopoLineFClassViewNode(this, this.document);
            // Insert at index 0 keeps the line class node ahead of the child structure nodes.
            parentviewnode.Nodes.Insert(0, fn);

            // Add FeatureViewNodes for all features that are related to the current centroid
            if (centroid != null)
                foreach (Feature f in this.GetLineFeaturesForCentroid(centroid))
                    fn.Nodes.Add(new AreaTopoLineFeatureViewNode(this, this.document, f));

            // Setting the Expanded property doesn't work until we set up the complete tree, so use the Expand method instead
            fn.Expand();
        }

        /// <summary>
        /// Gets all line features for a centroid.
        /// </summary>
        /// <param name="centroid">The centroid feature to find related lines for.</param>
        /// <returns>The list of line features.</returns>
        private FeatureList GetLineFeaturesForCentroid(Feature centroid)
        {
            // Lines are found through the topology tables: the centroid mapping table gives the
            // centroid's surface, and the edge table lists the edges whose start area or end area
            // is that surface.
            FeatureList featurelist = new FeatureList();

            // Use the EDGE table to get the FIDs of the faces. Unfortunately, the edge table uses negative FIDs which we have to use abs() for here.
            string cenid = centroid.FID.ToString();    
            // The edge table stores signed surface IDs, so abs() is applied before comparing. An
            // edge with SAREA -12 still matches surface 12. The alias f is taken to be the line
            // class table in the query that GetFeatures builds.
            string filter = string.Format("exists (select 1 from {0} tcen, {1} tedg where tcen.FID_CENTROID = {2} and (tcen.FID_TSUR = abs(tedg.SAREA) or tcen.FID_TSUR = abs(tedg.EAREA)) and f.FID = tedg.FID_EDGE)",
                                            Topology.CentroidMappingClass.Name, Topology.EdgeClass.Name, cenid);

            featurelist.AddRange(Topology.LineClass.GetFeatures(filter));

            return featurelist;
        }
    }
}
