// Stand-in for the Industry Model's Autodesk.Map.IM.AreaTopology.Maintainance: initializes an area
// topology of a document; its centroid, edge and line classes must be tables of the document. The
// closed rings its lines form become the surfaces (the polygon class, TSUR, built anew, when the
// topology has one), each centroid is mapped (centroid mapping class, TCEN: FID_TSUR, FID_CENTROID) to
// the surface it lies in. Geometries are the WKT text of the GEOM columns.
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using NetTopologySuite.IO;
using NetTopologySuite.Operation.Polygonize;

namespace Autodesk.Map.IM.AreaTopology
{
    public class Maintainance : IDisposable
    {
        private readonly TBConnection connection;

        public Maintainance(TBConnection connection)
        {
            this.connection = connection;
        }

        public void InitializeTopology(Data.Doc.Topologies.AreaTopology topology, bool cleanLines, bool cleanEdges, bool rebuild, IStatusDisplay statusDisplay)
        {
            foreach (var featureClass in new[] { topology.CentroidClass, topology.EdgeClass, topology.LineClass })
            {
                if (featureClass == null || !connection.ExistsTable(featureClass.Name))
                {
                    throw new InvalidOperationException($"Topology {topology.Name}: feature class {featureClass?.Name ?? "(none)"} does not exist.");
                }
            }
            statusDisplay.Status = topology.Name;
            if (topology.PolygonClass != null)
            {
                BuildSurfaces(topology, statusDisplay);
            }
            topology.IsInitialized = true;
        }

        private static void BuildSurfaces(Data.Doc.Topologies.AreaTopology topology, IStatusDisplay statusDisplay)
        {
            var reader = new WKTReader();
            var polygonizer = new Polygonizer();
            foreach (var line in topology.LineClass.GetFeatures().Where(f => !f.Attributes["GEOM"].IsDBNull))
            {
                polygonizer.Add(reader.Read(line.Attributes["GEOM"].ValueString));
            }
            var surfaces = polygonizer.GetPolygons().ToList();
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
        }

        /// <summary>Empties the topology's surfaces and centroid mappings; it is no longer initialized.</summary>
        public void ClearTopology(Data.Doc.Topologies.AreaTopology topology, IStatusDisplay statusDisplay)
        {
            foreach (var featureClass in new[] { topology.PolygonClass, topology.CentroidMappingClass })
            {
                featureClass?.DeleteFeatures(featureClass.GetFeatures().Select(f => f.FID));
            }
            topology.IsInitialized = false;
        }

        public void Dispose()
        {
        }
    }
}
