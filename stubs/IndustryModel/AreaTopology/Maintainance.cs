// Stand-in for the Industry Model's Autodesk.Map.IM.AreaTopology.Maintainance: initializes an area
// topology of a document; its centroid, edge and line classes must be tables of the document.
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Util;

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
            topology.IsInitialized = true;
        }

        public void Dispose()
        {
        }
    }
}
