// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeStatement: the SQL that lists
// nodes of the tree explorer, in a category, with the node types it gives.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeStatement : TreeObject
    {
        public TreeStatement(TreeExplorer explorer, long id, string name, string designer, string selectStatement)
            : base(explorer, id, name)
        {
            Designer = designer;
            SelectStatement = selectStatement;
        }

        public string Designer { get; set; }

        public long CategoryID { get; set; }

        public string SelectStatement { get; set; }

        public string DesktopIcon { get; set; }

        public string WebIcon { get; set; }

        public List<TreeNodeType> NodeTypes { get; } = new List<TreeNodeType>();
    }
}
