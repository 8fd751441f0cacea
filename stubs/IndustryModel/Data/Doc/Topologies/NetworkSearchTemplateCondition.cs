// Stand-in for the Industry Model's use of a network search condition in a search template.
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
