// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology: an area
// topology with its classes of centroids, of surface-to-centroid mappings, of edges (with the
// surfaces on their sides) and of lines.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class AreaTopology : Topology
    {
        public AreaTopology(FeatureClass centroidClass, FeatureClass centroidMappingClass, FeatureClass edgeClass, FeatureClass lineClass)
            : this(0, null, centroidClass, centroidMappingClass, edgeClass, lineClass, null)
        {
        }

        /// <summary>The topology of its id and name with its classes (the polygons are those of the surfaces).</summary>
        public AreaTopology(long id, string name, FeatureClass centroidClass, FeatureClass centroidMappingClass, FeatureClass edgeClass, FeatureClass lineClass, FeatureClass polygonClass)
            : base(id, name)
        {
            Connection = centroidClass?.Connection;
            PolygonClass = polygonClass;
            CentroidClass = centroidClass;
            CentroidMappingClass = centroidMappingClass;
            EdgeClass = edgeClass;
            LineClass = lineClass;
        }

        public FeatureClass CentroidClass { get; }

        public FeatureClass CentroidMappingClass { get; }

        public FeatureClass EdgeClass { get; }

        public FeatureClass LineClass { get; }

        public FeatureClass PolygonClass { get; }

        public override TopologyType Type => TopologyType.Area;
    }
}
