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

        /// <summary>The stop and cost conditions of the network tracing.</summary>
        public NetworkSearchConditionList NetworkSearchConditions { get; } = new NetworkSearchConditionList();

        /// <summary>The saved network traces.</summary>
        public NetworkSearchTemplateList NetworkSearchTemplates { get; } = new NetworkSearchTemplateList();

        /// <summary>The direction of the flow along a link.</summary>
        public enum Flow
        {
            Undefined,
            FlowsToward,
            FlowsAgainst,
        }
    }
}
