// Stand-in for the Industry Model's groups of a tree explorer (TreeExplorer.GroupDefs): the rows of
// TB_EXPLORER_GROUPDEF.
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeGroupDefCollection : IEnumerable<TreeGroupDef>
    {
        private readonly TreeExplorer treeExplorer;

        internal TreeGroupDefCollection(TreeExplorer treeExplorer)
        {
            this.treeExplorer = treeExplorer;
        }

        /// <summary>Stores the group; it gets its id.</summary>
        public void Add(TreeGroupDef groupDef) =>
            groupDef.ID = treeExplorer.Execute("INSERT INTO TB_EXPLORER_GROUPDEF (GROUP_ID, DEF_ID, PRIO) VALUES (@p0, @p1, @p2)", groupDef.GroupID, groupDef.DefID, groupDef.Prio);

        public IEnumerator<TreeGroupDef> GetEnumerator()
        {
            var groupDefs = new List<TreeGroupDef>();
            using (var command = new SqliteCommand("SELECT ID, GROUP_ID, DEF_ID, PRIO FROM TB_EXPLORER_GROUPDEF ORDER BY ID", treeExplorer.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    groupDefs.Add(new TreeGroupDef(treeExplorer, reader.GetInt64(1), reader.GetInt64(2), reader.GetInt32(3)) { ID = reader.GetInt64(0) });
                }
            }
            return groupDefs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
