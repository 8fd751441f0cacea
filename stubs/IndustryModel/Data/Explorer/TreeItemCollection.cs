// Stand-in for the Industry Model's items of a tree explorer group (TreeGroupDef.Items).
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeItemCollection
    {
        private readonly TreeGroupDef groupDef;

        internal TreeItemCollection(TreeGroupDef groupDef)
        {
            this.groupDef = groupDef;
        }

        /// <summary>Stores the item in the group given by its GroupDefID; it gets its id. Its node types stay empty.</summary>
        public void Add(TreeItem item) =>
            item.ID = groupDef.TreeExplorer.Execute("INSERT INTO TB_EXPLORER_ITEM (GROUPDEF_ID, KEY, NAME, CAPTION, CATEGORY_ID, STATEMENT_ID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                item.GroupDefID, item.Key, item.Name, item.Caption, item.CategoryID, item.StatementID);
    }
}
