// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Topologies.NetworkSearchCondition: a
// named stop or cost condition (an SQL expression) of a logical topology's network tracing.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchCondition
    {
        public string Name { get; set; }

        public bool Active { get; set; }

        public string Comment { get; set; }

        public bool IsCost { get; set; }

        public string SqlStatement { get; set; }
    }
}
