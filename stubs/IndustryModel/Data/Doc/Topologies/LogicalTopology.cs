// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Topologies.LogicalTopology: a logical
// (network) topology over the features of its classes.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class LogicalTopology : Topology
    {
        public LogicalTopology(long id, string name, params FeatureClass[] featureClasses)
            : base(id, name)
        {
            FeatureClasses = featureClasses;
        }

        public FeatureClass[] FeatureClasses { get; }

        /// <summary>The stored network traces (kept in memory).</summary>
        public NetworkSearchList<NetworkSearchTemplate> NetworkSearchTemplates { get; } = new NetworkSearchList<NetworkSearchTemplate>();

        /// <summary>The stop and cost conditions of the network traces (kept in memory).</summary>
        public NetworkSearchList<NetworkSearchCondition> NetworkSearchConditions { get; } = new NetworkSearchList<NetworkSearchCondition>();
    }
}
