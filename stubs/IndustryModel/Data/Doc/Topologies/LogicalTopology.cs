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

        public NetworkSearchConditionList NetworkSearchConditions { get; } = new NetworkSearchConditionList();

        public NetworkSearchTemplateList NetworkSearchTemplates { get; } = new NetworkSearchTemplateList();
    }
}
