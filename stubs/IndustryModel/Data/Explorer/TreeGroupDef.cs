// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeGroupDef: a group of a tree
// explorer profile, a row of TB_EXPLORER_GROUPDEF once added.
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeGroupDef
    {
        public TreeGroupDef(TreeExplorer treeExplorer, long groupId, long defId, int prio)
        {
            TreeExplorer = treeExplorer;
            GroupID = groupId;
            DefID = defId;
            Prio = prio;
            Items = new TreeItemCollection(this);
        }

        public TreeExplorer TreeExplorer { get; }

        public long ID { get; internal set; }

        public long GroupID { get; }

        public long DefID { get; }

        public int Prio { get; }

        public long DefinitionID => DefID;

        public int Priority => Prio;

        public TreeItemCollection Items { get; }
    }
}
