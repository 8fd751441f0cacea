// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeGroup: a tree explorer profile,
// a row of TB_EXPLORER_GROUP once added.
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeGroup
    {
        public TreeGroup(TreeExplorer treeExplorer, string name)
        {
            TreeExplorer = treeExplorer;
            Name = name;
        }

        internal TreeGroup(TreeExplorer treeExplorer, long id, string name)
            : this(treeExplorer, name)
        {
            ID = id;
        }

        public TreeExplorer TreeExplorer { get; }

        public long ID { get; internal set; }

        public string Name { get; }
    }
}
