// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.TreeNode: a node of a form's tree, with its
// picture, click handler and context menu.
using System;

namespace Autodesk.Map.IM.Forms
{
    public class TreeNode
    {
        public string Text { get; set; }

        public object Tag { get; set; }

        /// <summary>The file name of the node's picture.</summary>
        public string PictureFile { get; set; }

        public bool Clickable { get; set; }

        public bool Expanded { get; set; }

        public Menu ContextMenu { get; set; }

        public TreeNodeList Nodes { get; } = new TreeNodeList();

        public event EventHandler Click;

        /// <summary>Clicks the node as the user does; only clickable nodes react.</summary>
        public void PerformClick()
        {
            if (Clickable)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
