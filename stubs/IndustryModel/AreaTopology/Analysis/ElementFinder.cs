// Stand-in for the Industry Model's ElementFinder: finds the elements of an area topology by the tables that link them (centroid mapping TCEN: FID_CENTROID, FID_TSUR; edges: EAREA, SAREA).
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.AreaTopology.Analysis
{

    public class ElementFinder
    {
        private readonly Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology topology;

        public ElementFinder(TBConnection connection, Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology topology)
        {
            this.topology = topology;
        }

        /// <summary>The centroids inside the surface (polygon) of that FID.</summary>
        public FeatureList CentroidsInside(long surfaceFid)
        {
            var ids = topology.CentroidMappingClass.GetFeatures($"FID_TSUR = {surfaceFid}").Select(m => m.Attributes["FID_CENTROID"].ValueLong);
            var result = new FeatureList();
            result.AddRange(ids.Select(id => topology.CentroidClass.GetFeature(id)).Where(f => f != null));
            return result;
        }

        /// <summary>The lines that border the surface of that FID.</summary>
        public FeatureList LinesBordering(long surfaceFid) => topology.EdgeClass.GetFeatures($"EAREA = {surfaceFid} or SAREA = {surfaceFid}");
    }
}
