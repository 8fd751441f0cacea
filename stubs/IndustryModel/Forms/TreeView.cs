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

        public bool CheckBoxes { get; set; }

        public bool ShowPictures { get; set; } = true;

        /// <summary>The tree's control on the desktop form.</summary>
        public System.Windows.Forms.TreeView Desktop { get; } = new System.Windows.Forms.TreeView();

        /// <summary>Draws the tree again (the stand-in keeps no drawing).</summary>
        public void Refresh()
        {
        }
    }
}
