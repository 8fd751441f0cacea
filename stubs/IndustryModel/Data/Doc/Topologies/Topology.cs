// Stand-in for the Industry Model's topology of a document: its name and id, and whether it is initialized.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class Topology
    {
        public Topology(long id, string name)
        {
            ID = id;
            Name = name;
        }

        public long ID { get; }

        public string Name { get; }

        public virtual TopologyType Type => TopologyType.Logical;

        /// <summary>Whether a maintenance run has initialized the topology.</summary>
        public bool IsInitialized { get; set; }
    }
}
