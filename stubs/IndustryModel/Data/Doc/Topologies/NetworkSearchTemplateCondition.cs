// Stand-in for the Industry Model's NetworkSearchTemplateCondition: a condition applied by a network
// search template.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplateCondition
    {
        public NetworkSearchTemplateCondition(NetworkSearchCondition condition)
        {
            Condition = condition;
        }

        public NetworkSearchCondition Condition { get; }
    }
}
