// Stand-in for the Industry Model's topology of a document: its name and id, and whether it is initialized.
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>The feature classes of the topology.</summary>
        public virtual IEnumerable<FeatureClass> FeatureClasses =>
            this is AreaTopology area ? new[] { area.CentroidClass, area.CentroidMappingClass, area.EdgeClass, area.LineClass, area.PolygonClass, area.IslandClass }.Where(c => c != null)
            : this is LogicalTopology logical ? logical.FeatureClasses : Enumerable.Empty<FeatureClass>();

        /// <summary>The document's connection (of its feature classes).</summary>
        public TBConnection Connection => FeatureClasses.FirstOrDefault()?.Connection;
    }
}
