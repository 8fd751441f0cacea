// Stand-in for the Industry Model's Autodesk.Map.IM.Forms nodes collection (TreeView.Nodes, TreeNode.Nodes): the nodes of a tree or
// of a node, in order.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class TreeNodeList : IEnumerable
    {
        private readonly List<TreeNode> nodes = new List<TreeNode>();

        public int Count => nodes.Count;

        public TreeNode this[int index] => nodes[index];

        public void Add(TreeNode node) => nodes.Add(node);

        public void Clear() => nodes.Clear();

        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }
}
