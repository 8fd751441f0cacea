// Stand-in for the Industry Model's Autodesk.Map.IM.AreaTopology.Maintainance: builds an area topology
// from its lines: the closed rings the lines form become the surfaces (the polygon class, TSUR, built
// anew), each centroid is mapped (centroid mapping class, TCEN: FID_TSUR, FID_CENTROID) to the surface
// it lies in; the topology is then initialized. Geometries are the WKT text of the GEOM columns.
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using NetTopologySuite.IO;
using NetTopologySuite.Operation.Polygonize;
using DocAreaTopology = Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology;

namespace Autodesk.Map.IM.AreaTopology
{
    public class Maintainance
    {
        private readonly TBConnection connection;

        public Maintainance(TBConnection connection)
        {
            this.connection = connection;
        }

        public void InitializeTopology(DocAreaTopology topology, bool validate, bool checkOverlaps, bool rebuildEdges, IStatusDisplay statusDisplay)
        {
            var reader = new WKTReader();
            var polygonizer = new Polygonizer();
            foreach (var line in topology.LineClass.GetFeatures().Where(f => !f.Attributes["GEOM"].IsDBNull))
            {
                polygonizer.Add(reader.Read(line.Attributes["GEOM"].ValueString));
            }
            var surfaces = polygonizer.GetPolygons().ToList();
            statusDisplay.Status = $"{topology.Caption}: {surfaces.Count} surfaces";
            var surfaceClass = topology.PolygonClass;
            surfaceClass.DeleteFeatures(surfaceClass.GetFeatures().Select(f => f.FID));
            topology.CentroidMappingClass.DeleteFeatures(topology.CentroidMappingClass.GetFeatures().Select(f => f.FID));
            var centroids = topology.CentroidClass.GetFeatures().Where(f => !f.Attributes["GEOM"].IsDBNull)
                .Select(f => (f.FID, Point: reader.Read(f.Attributes["GEOM"].ValueString))).ToList();
            foreach (var polygon in surfaces)
            {
                var surface = surfaceClass.CreateFeature();
                surface.Attributes["GEOM"].Value = polygon.AsText();
                surfaceClass.InsertFeature(ref surface);
                foreach (var centroid in centroids.Where(c => polygon.Covers(c.Point)))
                {
                    var mapping = topology.CentroidMappingClass.CreateFeature();
                    mapping.Attributes["FID_TSUR"].Value = surface.FID;
                    mapping.Attributes["FID_CENTROID"].Value = centroid.FID;
                    topology.CentroidMappingClass.InsertFeature(ref mapping);
                }
                statusDisplay.PerformStep();
            }
            topology.Initialized = true;
        }
    }
}
