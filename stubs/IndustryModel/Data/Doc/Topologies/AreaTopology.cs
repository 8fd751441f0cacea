// Stand-in for the Industry Model's area topology: its polygon (TSUR), centroid (TCEN mapping), edge and line classes.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class AreaTopology : Topology
    {
        public AreaTopology(FeatureClass centroidClass, FeatureClass centroidMappingClass, FeatureClass edgeClass, FeatureClass lineClass)
            : this(0, null, centroidClass, centroidMappingClass, edgeClass, lineClass)
        {
        }

        public AreaTopology(long id, string name, FeatureClass centroidClass, FeatureClass centroidMappingClass, FeatureClass edgeClass, FeatureClass lineClass)
            : base(id, name)
        {
            CentroidClass = centroidClass;
            CentroidMappingClass = centroidMappingClass;
            EdgeClass = edgeClass;
            LineClass = lineClass;
        }

        public FeatureClass CentroidClass { get; }

        public FeatureClass CentroidMappingClass { get; }

        public FeatureClass EdgeClass { get; }

        public FeatureClass LineClass { get; }

        /// <summary>The class of the surfaces (TSUR), when the topology has one.</summary>
        public FeatureClass PolygonClass { get; set; }

        /// <summary>The class of the islands (TISL), when the topology has one.</summary>
        public FeatureClass IslandClass { get; set; }

        public TBConnection Connection => CentroidClass.Connection;

        public double SpatialTolerance => Connection.DefaultSpatialTolerance;

        public override TopologyType Type => TopologyType.Area;
    }
}
