// Stand-in for the Industry Model's items of a tree explorer group (TreeGroupDef.Items).
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeItemCollection : System.Collections.Generic.IEnumerable<TreeItem>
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

        /// <summary>The items of the group, by id.</summary>
        public System.Collections.Generic.IEnumerator<TreeItem> GetEnumerator()
        {
            var items = new System.Collections.Generic.List<TreeItem>();
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT ID, KEY, NAME, CAPTION, CATEGORY_ID, STATEMENT_ID, NODETYPES FROM TB_EXPLORER_ITEM WHERE GROUPDEF_ID = @id ORDER BY ID", groupDef.TreeExplorer.Connection.Database))
            {
                command.Parameters.AddWithValue("@id", groupDef.ID);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        items.Add(new TreeItem(groupDef.TreeExplorer, reader.GetInt64(1))
                        {
                            ID = reader.GetInt64(0),
                            Name = reader.IsDBNull(2) ? null : reader.GetString(2),
                            Caption = reader.IsDBNull(3) ? null : reader.GetString(3),
                            CategoryID = reader.IsDBNull(4) ? 0 : reader.GetInt64(4),
                            GroupDefID = groupDef.ID,
                            StatementID = reader.IsDBNull(5) ? 0 : reader.GetInt64(5),
                            NodeTypesAsStringArray = reader.IsDBNull(6) ? new string[0] : reader.GetString(6).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries),
                        });
                    }
                }
            }
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
