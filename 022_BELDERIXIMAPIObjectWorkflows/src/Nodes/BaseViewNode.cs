/*
 * Abstract tree node base that stores the workflow structure node and an optional feature, and
 * declares the operations subclasses implement for features, dialogs and checks. HasChildFeatures
 * and Clear walk the child nodes and assume each of them is a BaseViewNode. Clear tears the
 * subtree down recursively, disposing every context menu.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    public abstract class BaseViewNode : TreeNode
    {
        private WfStructureNode _wfStructureNode;
        /// <summary>
        /// Stays null for class-level nodes created with the one-argument constructor.
        /// </summary>
        private Feature _feature;

        #region Constructors
        internal BaseViewNode(WfStructureNode structurenode)
        {
            _wfStructureNode = structurenode;
            _feature = null;
        }

        internal BaseViewNode(WfStructureNode structurenode, Feature feature)
        {
            _wfStructureNode = structurenode;
            _feature = feature;
        }
        #endregion

        #region PublicProperties
        public WfStructureNode StructureNode
        {
            get { return _wfStructureNode; }
        }

        public bool HasParent
        {
            get 
            {
                if (this.Parent != null)
                    return true;
                return false;
            }
        }

        public Feature Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }
        #endregion

        #region PublicMethods
        /// <summary>
        /// Separates feature nodes from grouping nodes; HasChildFeatures and subclass GetFeatures
        /// rely on it.
        /// </summary>
        public abstract bool IsFeature { get;}
        public abstract bool DeleteFeatures();
        public abstract FeatureList GetFeatures();
        public abstract FeatureList GetAllFeatures();
        public abstract Feature GetParentFeature();
        /// <summary>
        /// Method to show the Dialog
        /// </summary>
        public abstract void ShowDialog();
        public abstract List<FeatureCheckPair> GetFeatureChecks();
        #endregion

        #region internals
        /// <summary>
        /// Method returning true if the node  has features as childs
        /// </summary>
        /// <returns></returns>
        public bool HasChildFeatures()
        {
            // Returns false when there are no children. A child that is not a BaseViewNode causes
            // an InvalidCastException.
            foreach (object obj in this.Nodes)
            {
                if (((BaseViewNode)obj).IsFeature) return true;
            }
            return false;
        }

        protected virtual void ClearContextMnu()
        {
            // Requires ContextMenuStrip to be non-null, otherwise a NullReferenceException is
            // thrown.
            for (int i = 0; i < this.ContextMenuStrip.Items.Count; i++)
            {
                ToolStripItem itm = this.ContextMenuStrip.Items[i];
                ClearContextMnuItem(itm);
            }
            // The strip is disposed only after all its items.
            this.ContextMenuStrip.Dispose();
        }

        private void ClearContextMnuItem(ToolStripItem tsi)
        {
            if (tsi is ToolStripMenuItem)
            {
                // Drop-down items are disposed depth first, before their owning item.
                for (int i = 0; i < ((ToolStripMenuItem)tsi).DropDownItems.Count; i++)
                    ClearContextMnuItem(((ToolStripMenuItem)tsi).DropDownItems[i]);
            }
            tsi.Dispose();
        }


        public void Clear()
        {
            // Children are cleared first, so every menu in the subtree is disposed before the
            // nodes are detached.
            foreach (object obj in this.Nodes)
            {
                ((BaseViewNode)obj).Clear();
            }

            ClearContextMnu();            
            // Removes the children only after the loop, so the enumeration is not changed while it
            // runs.
            this.Nodes.Clear();
        }
        #endregion
    }
}
