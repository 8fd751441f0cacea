// Stand-in for the Industry Model's groups of a tree explorer (TreeExplorer.GroupDefs).
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeGroupDefCollection
    {
        private readonly TreeExplorer treeExplorer;

        internal TreeGroupDefCollection(TreeExplorer treeExplorer)
        {
            this.treeExplorer = treeExplorer;
        }

        /// <summary>Stores the group; it gets its id.</summary>
        public void Add(TreeGroupDef groupDef) =>
            groupDef.ID = treeExplorer.Execute("INSERT INTO TB_EXPLORER_GROUPDEF (GROUP_ID, DEF_ID, PRIO) VALUES (@p0, @p1, @p2)", groupDef.GroupID, groupDef.DefID, groupDef.Prio);
    }
}
