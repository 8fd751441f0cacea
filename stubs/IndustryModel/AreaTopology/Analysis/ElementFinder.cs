// Stand-in for the Industry Model's ElementFinder: finds the elements of an area topology, by the tables
// that link them (centroid mapping TCEN: FID_CENTROID, FID_TSUR; edges: EAREA, SAREA) or by the
// geometries of its polygons (centroids inside them, lines on their borders); an edge row names its line by FID_EDGE.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.AreaTopology.Analysis
{
    public class ElementFinder : IElementFinder
    {
        private readonly Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology topology;
        private readonly WKTReader reader = new WKTReader();

        public ElementFinder(TBConnection connection, Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology topology)
        {
            this.topology = topology;
        }

        public FeatureList CentroidsInside(long surfaceFid)
        {
            var ids = topology.CentroidMappingClass.GetFeatures($"FID_TSUR = {surfaceFid}").Select(m => m.Attributes["FID_CENTROID"].ValueLong);
            var result = new FeatureList();
            result.AddRange(ids.Select(id => topology.CentroidClass.GetFeature(id)).Where(f => f != null));
            return result;
        }

        /// <summary>The lines of the edges on the surface's border (its islands' too: their edges carry the surface's FID negated).</summary>
        public FeatureList LinesBordering(long surfaceFid) =>
            topology.LineClass.GetFeatures($"FID IN (SELECT FID_EDGE FROM {topology.EdgeClass.Name} WHERE abs(EAREA) = {surfaceFid} or abs(SAREA) = {surfaceFid})");

        public ICollection<long> CentroidsFidsInside(ICollection<long> polygonFids)
        {
            var polygons = Geometries(topology.PolygonClass, polygonFids).ToList();
            return topology.CentroidClass.GetFeatures("1 = 1").Where(f => Geometry(f) is var g && g != null && polygons.Any(p => p.Covers(g))).Select(f => f.FID).ToList();
        }

        public ICollection<long> LineFidsBordering(ICollection<long> polygonFids)
        {
            var borders = Geometries(topology.PolygonClass, polygonFids).Select(p => p.Boundary).ToList();
            return topology.LineClass.GetFeatures("1 = 1").Where(f => Geometry(f) is var g && g != null && borders.Any(b => b.Covers(g))).Select(f => f.FID).ToList();
        }

        /// <summary>The polygon the centroid lies in (by the centroid mapping), or null.</summary>
        public Feature PolygonContaining(long centroidFid)
        {
            var mapping = topology.CentroidMappingClass.Select("FID_CENTROID = @fid", new Dictionary<string, object> { ["@fid"] = centroidFid }).FirstOrDefault();
            return mapping == null ? null : topology.PolygonClass.GetFeature(mapping.Attributes["FID_TSUR"].ValueLong);
        }

        public void Dispose()
        {
        }

        private IEnumerable<NetTopologySuite.Geometries.Geometry> Geometries(FeatureClass featureClass, ICollection<long> fids) =>
            fids.Select(featureClass.GetFeature).Where(f => f != null).Select(Geometry).Where(g => g != null);

        private NetTopologySuite.Geometries.Geometry Geometry(Feature feature) =>
            feature.Attributes["GEOM"]?.ValueString is string wkt && wkt.Length > 0 ? reader.Read(wkt) : null;
    }
}
