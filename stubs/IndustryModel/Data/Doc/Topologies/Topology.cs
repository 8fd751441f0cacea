// Stand-in for the Industry Model's topology of a document: its name and id.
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

        public TopologyType Type => this is AreaTopology ? TopologyType.Area : TopologyType.Logical;

        /// <summary>Whether the topology was built (AreaTopology.Maintainance.InitializeTopology).</summary>
        public bool Initialized { get; set; }
    }
}
