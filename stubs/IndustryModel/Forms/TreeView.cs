// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.TreeView: a tree of nodes on a feature class
// form.
namespace Autodesk.Map.IM.Forms
{
    public class TreeView : DialogControls.Control
    {
        public TreeView(string name)
            : base(name)
        {
        }

        public TreeNodeList Nodes { get; } = new TreeNodeList();

        /// <summary>Whether the nodes show check boxes.</summary>
        public bool CheckBoxes { get; set; }

        /// <summary>Whether the nodes show their pictures.</summary>
        public bool ShowPictures { get; set; }

        /// <summary>The node the user selected, or null.</summary>
        public TreeNode SelectedNode { get; set; }

        /// <summary>Draws the tree again (the stand-in keeps no drawing).</summary>
        public void Refresh()
        {
        }
    }
}
