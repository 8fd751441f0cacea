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

        /// <summary>The profile's groups (TB_EXPLORER_GROUPDEF rows of this profile), by id.</summary>
        public System.Collections.Generic.List<TreeGroupDef> GroupDefs
        {
            get
            {
                var groupDefs = new System.Collections.Generic.List<TreeGroupDef>();
                using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT ID, DEF_ID, PRIO FROM TB_EXPLORER_GROUPDEF WHERE GROUP_ID = @id ORDER BY ID", TreeExplorer.Connection.Database))
                {
                    command.Parameters.AddWithValue("@id", ID);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            groupDefs.Add(new TreeGroupDef(TreeExplorer, ID, reader.GetInt64(1), reader.GetInt32(2)) { ID = reader.GetInt64(0) });
                        }
                    }
                }
                return groupDefs;
            }
        }
    }
}
