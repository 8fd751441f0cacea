// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeNodeType: a kind of node of the
// tree explorer, a row of TB_EXPLORER_NODETYPE.
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeNodeType
    {
        internal TreeNodeType(long id, string name)
        {
            ID = id;
            Name = name;
        }

        public long ID { get; }

        public string Name { get; }
    }
}
