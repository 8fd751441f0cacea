// Stand-in for the Industry Model's profiles of a tree explorer (TreeExplorer.Groups): the rows of
// TB_EXPLORER_GROUP.
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeGroupCollection : IEnumerable<TreeGroup>
    {
        private readonly TreeExplorer treeExplorer;

        internal TreeGroupCollection(TreeExplorer treeExplorer)
        {
            this.treeExplorer = treeExplorer;
        }

        /// <summary>Stores the profile; it gets its id.</summary>
        public void Add(TreeGroup group) => group.ID = treeExplorer.Execute("INSERT INTO TB_EXPLORER_GROUP (NAME, USER_NAME) VALUES (@p0, @p1)", group.Name, treeExplorer.UserName);

        /// <summary>Deletes the profile with its groups and their items; null removes nothing.</summary>
        public void Remove(TreeGroup group)
        {
            if (group == null)
            {
                return;
            }
            treeExplorer.Execute("DELETE FROM TB_EXPLORER_ITEM WHERE GROUPDEF_ID IN (SELECT ID FROM TB_EXPLORER_GROUPDEF WHERE GROUP_ID = @p0)", group.ID);
            treeExplorer.Execute("DELETE FROM TB_EXPLORER_GROUPDEF WHERE GROUP_ID = @p0", group.ID);
            treeExplorer.Execute("DELETE FROM TB_EXPLORER_GROUP WHERE ID = @p0", group.ID);
        }

        public IEnumerator<TreeGroup> GetEnumerator()
        {
            var groups = new List<TreeGroup>();
            using (var command = new SqliteCommand("SELECT ID, NAME FROM TB_EXPLORER_GROUP ORDER BY ID", treeExplorer.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    groups.Add(new TreeGroup(treeExplorer, reader.GetInt64(0), reader.GetString(1)));
                }
            }
            return groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
