// Stand-in for the Industry Model's Autodesk.Map.IM.LogicalTopology.Maintainance: initializes a
// logical topology of a document; its feature classes must be tables of the document.
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.LogicalTopology
{
    public class Maintainance : IDisposable
    {
        private readonly TBConnection connection;

        public Maintainance(TBConnection connection)
        {
            this.connection = connection;
        }

        public void InitializeTopology(Data.Doc.Topologies.LogicalTopology topology, IStatusDisplay statusDisplay)
        {
            foreach (var featureClass in topology.FeatureClasses)
            {
                if (!connection.ExistsTable(featureClass.Name))
                {
                    throw new InvalidOperationException($"Topology {topology.Name}: feature class {featureClass.Name} does not exist.");
                }
            }
            statusDisplay.Status = topology.Name;
            topology.IsInitialized = true;
        }

        /// <summary>The topology is no longer initialized.</summary>
        public void ClearTopology(Data.Doc.Topologies.LogicalTopology topology, IStatusDisplay statusDisplay) => topology.IsInitialized = false;

        public void Dispose()
        {
        }
    }
}
