// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeDefinition: a tree of the
// explorer, made of statements.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeDefinition : TreeObject
    {
        public TreeDefinition(TreeExplorer explorer, long id, string name)
            : base(explorer, id, name)
        {
        }

        public List<TreeDefStmt> Statements { get; } = new List<TreeDefStmt>();
    }
}
