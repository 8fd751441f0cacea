// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeNodeTypes: the node types of the
// tree explorer, the rows of TB_EXPLORER_NODETYPE.
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeNodeTypes : IEnumerable<TreeNodeType>
    {
        private readonly TreeExplorer treeExplorer;

        internal TreeNodeTypes(TreeExplorer treeExplorer)
        {
            this.treeExplorer = treeExplorer;
        }

        /// <summary>The node type of that name, or null.</summary>
        public TreeNodeType this[string name] => System.Linq.Enumerable.FirstOrDefault(this, t => t.Name == name);

        public IEnumerator<TreeNodeType> GetEnumerator()
        {
            var types = new List<TreeNodeType>();
            using (var command = new SqliteCommand("SELECT ID, NAME FROM TB_EXPLORER_NODETYPE ORDER BY ID", treeExplorer.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    types.Add(new TreeNodeType(reader.GetInt64(0), reader.GetString(1)));
                }
            }
            return types.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
