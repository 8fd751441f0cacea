// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeCategory: a category of the
// tree explorer's nodes, with its icons.
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeCategory : TreeObject
    {
        public TreeCategory(TreeExplorer explorer, long id, string name)
            : base(explorer, id, name)
        {
        }

        public string DesktopIcon { get; set; }

        public string WebIcon { get; set; }

        public bool Expanded { get; set; }
    }
}
