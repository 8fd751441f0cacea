// Stand-in for the Industry Model's NetworkSearchCondition: a stop or cost condition (SQL) of a
// logical topology's network tracing.
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchCondition
    {
        public long ID { get; internal set; } = -1;

        public string Name { get; set; }

        public bool Active { get; set; }

        public string Comment { get; set; }

        /// <summary>Whether the condition gives a cost (else it stops the trace).</summary>
        public bool IsCost { get; set; }

        public string SqlStatement { get; set; }
    }
}
