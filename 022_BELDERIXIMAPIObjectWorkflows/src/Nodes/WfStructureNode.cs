using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TreeView = System.Windows.Forms.TreeView;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// Abstract class for nodes in the structure.
    /// </summary>
    public abstract class WfStructureNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="featureclass">Featureclass</param>
        /// <param name="parentrelation">Relation for TableType.ParentIsParent and TableType.ParentIsChild or null for TableType.NoRelation</param>
        public WfStructureNode(Document doc, FeatureClass featureclass, Relation parentrelation)
        {
            // The collection keeps this node as owner so that added children get their parent link
            // set.
            _nodes = new WfStructureNodeCollection(this);
            document = doc;
            _featureClass = featureclass;
            _parentRelation = parentrelation;
            _caption = featureclass.Caption;
            if (parentrelation == null)
            {
                _relationType = WfStructureNodeRelationType.NoRelation;
            }
            else
            {
                // The relation direction is read from which side this class sits on. If the class
                // is on both sides, the child side is checked first and gives ParentIsParent.
                if (parentrelation.ChildFeatureClass == featureclass)
                {
                    _relationType = WfStructureNodeRelationType.ParentIsParent;
                }
                else if (parentrelation.ParentFeatureClass == featureclass)
                {
                    _relationType = WfStructureNodeRelationType.ParentIsChild;
                }
                else
                {
                    throw new ArgumentException(Resources.InvalidParentRelation);
                }
            }

        }

        /// <summary>
        /// Set only by WfStructureNodeCollection when a node is added, inserted or removed.
        /// </summary>
        internal WfStructureNode _parentNode;
        internal Relation _parentRelation;

        private WfStructureNodeCollection _nodes;

        /// <summary>
        /// The document.
        /// </summary>
        protected Document document;
        private FeatureClass _featureClass;
        private WfStructureNodeRelationType _relationType;
        private string _caption;
        private string _imagekey;
        private TreeView _treeview;
        private bool _showDlgAfterCreateFeature;
        private bool _digitizeMultipleFeatures;

        /// <summary>
        /// Collection of child nodes
        /// </summary>
        public WfStructureNodeCollection Nodes
        {
            get { return _nodes; }
        }

        /// <summary>
        /// Parent node in the structure
        /// </summary>
        public WfStructureNode ParentNode
        {
            get { return _parentNode; }
        }

        /// <summary>
        /// The type of the relation to the parent node.
        /// </summary>
        public WfStructureNodeRelationType RelationType
        {
            get { return _relationType; }
        }

        /// <summary>
        /// The relation to the parent node. Null if the node has no relation to the parent node.
        /// </summary>
        public Relation ParentRelation
        {
            get { return _parentRelation; }
        }

        /// <summary>
        /// The Featureclass wich should be displayed in the tree.
        /// </summary>
        public FeatureClass FeatureClass
        {
            get { return _featureClass; }
        }

        /// <summary>
        /// Caption of the node in the tree.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set{ _caption = value; }
        }

        /// <summary>
        /// Icon of the node in the tree.
        /// </summary>
        public string ImageKey
        {
            get { return _imagekey; }
            set { _imagekey = value; }
        }

        /// <summary>
        /// Returns true if the node has a parent node.
        /// </summary>
        public bool HasParent
        {
            get 
            {
                // A node is a root exactly when no collection has taken it as a child.
                if (_parentNode != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Your TreeView nodes.
        /// </summary>
        public TreeView TreeView
        {
            get { return _treeview; }
            set { _treeview = value; }
        }

        private List<FeatureCheck> _featureChecks = new List<FeatureCheck>();

        /// <summary>
        /// Feature checks that should be validate on the featureclass (or the child features).
        /// </summary>
        public List<FeatureCheck> FeatureChecks
        {
            get { return _featureChecks; }
            set { _featureChecks = value; }
        }

        /// <summary>
        /// Sets whether the feature dialog for the node should be displayed before creating the feature
        /// or after the feature has been created.
        /// </summary>
        public bool ShowDlgAfterCreateFeature
        {
            get { return _showDlgAfterCreateFeature; }
            set { _showDlgAfterCreateFeature = value; }
        }

        /// <summary>
        /// Sets wether multiple child features can be digitized related to the current parent feature.
        /// </summary>
        /// <exception cref="ApplicationException">Thrown if RelationType != WfStructureNodeRelationType.ParentIsParent</exception>
        public bool DigitizeMultipleFeatures
        {
            get { return _digitizeMultipleFeatures; }
            set
            {
                // Only ParentIsParent can relate several features of this class to one parent
                // feature, so the flag is refused for any other relation type.
                if (RelationType != WfStructureNodeRelationType.ParentIsParent)
                {
                    throw new ApplicationException(Resources.NotPossibleToDigitMultipleFeatures);
                }
                _digitizeMultipleFeatures = value;
            }
        }
        
        /// <summary>
        /// Selects a feature in a TreeView.
        /// The TreeView has to be set with the TreeView property.
        /// </summary>
        /// <param name="feature">Feature that should be selected</param>
        public abstract void SelectObject(Feature feature);

        /// <summary>
        /// Builds the TreeView based on a viewnode and the parent feature of the featureclass.
        /// </summary>
        /// <param name="parentfeatue">The parent feature of the features</param>
        /// <param name="parentviewnode">The parent viewnode the tree should be build based on</param>
        public abstract void BuildTreeView(Feature parentfeatue, BaseViewNode parentviewnode);

        /// <summary>
        /// Gets the structure node containing the feature
        /// </summary>
        /// <param name="feature">Feature in the TreeNode</param>
        /// <returns>Structure node containing the feature</returns>
        public abstract WfStructureNode GetStructureNodeForFeature(Feature feature);

        #region Protected methodes

        #region Methodes for querying features

        /// <summary>
        /// Gets the related feature in the parent featureclass depending on the TableRelationType.
        /// </summary>
        /// <param name="f">Feature to that the related features ask for.</param>
        /// <returns>The related feature or null if the relation type is TableRelationType.NoRelation.</returns>
        protected Feature GetParentNodeFeatureForFeature(Feature f)
        {
            switch (RelationType)
            {
                case WfStructureNodeRelationType.NoRelation:
                    return null;
                case WfStructureNodeRelationType.ParentIsParent:
                    // Get the related feature in the parent node featureclass
                    long tableID = 0;
                    // A null or non-positive foreign key counts as having no parent and raises an
                    // error instead of returning null.
                    if (!f.Attributes[ParentRelation.ChildColumnName].IsDBNull)
                        tableID = f.Attributes[ParentRelation.ChildColumnName].ValueLong;
                    if (tableID > 0)
                    {
                        return ParentRelation.ParentFeatureClass.GetFeature(tableID);
                    }
                    else
                    {
                        throw new ApplicationException(string.Format(Resources.FeatureHasNoRelation, f.FeatureClass.Caption, f.FID.ToString(), ParentRelation.ParentTableName));
                    }
                case WfStructureNodeRelationType.ParentIsChild:
                    // Get the related feature in the parent node featureclass
                    FeatureList fl = ParentRelation.ChildFeatureClass.GetFeatures(string.Format("{0} = {1}", ParentRelation.ChildColumnName, f.FID.ToString()));
                    // Exactly one related row is required; none or more than one raises an error.
                    if (fl.Count > 1)
                    {
                        throw new ApplicationException(string.Format(Resources.FeatureHasMultipleChilds, f.FeatureClass.Caption, f.FID.ToString(), ParentRelation.ChildFeatureClass.Caption));
                    }
                    else if (fl.Count == 0)
                    {
                        throw new ApplicationException(string.Format(Resources.FeatureHasNoChild, f.FeatureClass.Caption, f.FID.ToString(), ParentRelation.ChildFeatureClass.Caption));
                    }
                    else
                    {
                        return fl[0];
                    }
            }
            return null;
        }

        /// <summary>
        /// Gets the relatd feature in the featureclass depending on the TableRelationType.
        /// </summary>
        /// <param name="f">Feature in the related table (only for TableRelationType.ParentIsParent and TableRelationType.ParentIsChild)</param>
        /// <returns></returns>
        protected FeatureList GetFeaturesForParentNodeFeature(Feature f)
        {
            FeatureList fl = null;
            switch (RelationType)
            {
                case WfStructureNodeRelationType.ParentIsParent:
                    // Query features in the table
                    if (!f.Attributes[ParentRelation.ParentColumnName].IsDBNull)
                    {
                        // Selects this class's rows whose foreign key equals the parent feature's
                        // key value.
                        fl = FeatureClass.GetFeatures(string.Format("{0} = {1}", ParentRelation.ChildColumnName, f.Attributes[ParentRelation.ParentColumnName].ValueLong));
                    }
                    break;
                case WfStructureNodeRelationType.ParentIsChild:
                    // Create FeatureList for childnode featureclass
                    if (!f.Attributes[ParentRelation.ChildColumnName].IsDBNull)
                    {
                        // The foreign key on the parent feature is used directly as this class's
                        // feature id.
                        Feature tmpchildfeature = FeatureClass.GetFeature(f.Attributes[ParentRelation.ChildColumnName].ValueLong);
                        if (tmpchildfeature != null)
                        {
                            fl = new FeatureList(tmpchildfeature);
                        }
                    }
                    break;
            }

            // Never returns null; callers get an empty list when there is no key, no match, or no
            // relation.
            if (fl == null)
            {
                fl = new FeatureList();
            }

            return fl;
        }
        #endregion
        #endregion
    }

}
