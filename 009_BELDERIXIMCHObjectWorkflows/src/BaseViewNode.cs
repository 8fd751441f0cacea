using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// Base of the workflow tree's view nodes: a class node or a feature node of one structure node.
    /// </summary>
    public abstract class BaseViewNode : TreeNode
    {
        private readonly WfStructureNode _wfStructureNode;

        internal BaseViewNode(WfStructureNode structurenode) : this(structurenode, null)
        {
        }

        internal BaseViewNode(WfStructureNode structurenode, Feature feature)
        {
            _wfStructureNode = structurenode;
            Feature = feature;
        }

        public WfStructureNode StructureNode
        {
            get { return _wfStructureNode; }
        }

        public bool HasParent
        {
            get { return Parent != null; }
        }

        public Feature Feature { get; set; }

        public abstract bool IsFeature { get; }
        public abstract bool DeleteFeatures();
        public abstract FeatureList GetFeatures();
        public abstract FeatureList GetAllFeatures();
        public abstract Feature GetParentFeature();
        public abstract void ShowDialog();
        public abstract List<FeatureCheckPair> GetFeatureChecks();

        /// <summary>
        /// True when one of the direct children is a feature node.
        /// </summary>
        public bool HasChildFeatures()
        {
            foreach (BaseViewNode node in Nodes)
            {
                if (node.IsFeature) return true;
            }
            return false;
        }

        private void ClearContextMnu()
        {
            if (ContextMenuStrip == null) return;
            foreach (ToolStripItem item in ContextMenuStrip.Items.Cast<ToolStripItem>().ToList())
            {
                item.Dispose();
            }
            ContextMenuStrip.Dispose();
        }

        /// <summary>
        /// Whether every class below this node that a recursive delete reaches is modifiable in the
        /// selected job; else the first one that is not is shown and false returned. Area topology
        /// lines and compound children are not deleted with their parent, so they are passed over.
        /// </summary>
        internal bool ChildClassesModifiable()
        {
            foreach (BaseViewNode node in Nodes)
            {
                if (node is AreaTopoLineFClassViewNode || node is CompoundChildFClassViewNode)
                    continue;
                if (!node.StructureNode.FeatureClass.ModifiableInSelectedJob)
                {
                    MessageBox.Show(string.Format(Properties.Resources.FeatureClassNotModifiable, node.StructureNode.FeatureClass.Caption), Properties.Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (!node.ChildClassesModifiable())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the children depth first, then disposes this node's menu and empties its nodes.
        /// </summary>
        public void Clear()
        {
            foreach (BaseViewNode node in Nodes)
            {
                node.Clear();
            }
            ClearContextMnu();
            Nodes.Clear();
        }
    }
}
