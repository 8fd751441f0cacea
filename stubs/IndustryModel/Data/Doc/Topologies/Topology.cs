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

        private string caption;

        /// <summary>The name users see; the topology's name unless one is set.</summary>
        public string Caption
        {
            get => caption ?? Name;
            set => caption = value;
        }

        public virtual TopologyType Type => this is AreaTopology ? TopologyType.Area : TopologyType.Logical;

        /// <summary>Whether the topology was built (see IsInitialized).</summary>
        public bool Initialized
        {
            get => IsInitialized;
            set => IsInitialized = value;
        }

        /// <summary>Whether a maintenance run has initialized the topology.</summary>
        public bool IsInitialized { get; set; }
    }
}
