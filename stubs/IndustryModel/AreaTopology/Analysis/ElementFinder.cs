// Stand-in for the Industry Model's Autodesk.Map.IM.AreaTopology.Analysis.ElementFinder: the centroids
// inside the topology's polygons and the lines on their borders, found by their geometries.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.AreaTopology.Analysis
{
    public class ElementFinder : IElementFinder
    {
        private readonly Data.Doc.Topologies.AreaTopology topology;
        private readonly WKTReader reader = new WKTReader();

        public ElementFinder(TBConnection connection, Data.Doc.Topologies.AreaTopology topology)
        {
            this.topology = topology;
        }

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

        public void Dispose()
        {
        }

        private IEnumerable<NetTopologySuite.Geometries.Geometry> Geometries(FeatureClass featureClass, ICollection<long> fids) =>
            fids.Select(featureClass.GetFeature).Where(f => f != null).Select(Geometry).Where(g => g != null);

        private NetTopologySuite.Geometries.Geometry Geometry(Feature feature) =>
            feature.Attributes["GEOM"]?.ValueString is string wkt && wkt.Length > 0 ? reader.Read(wkt) : null;
    }
}
