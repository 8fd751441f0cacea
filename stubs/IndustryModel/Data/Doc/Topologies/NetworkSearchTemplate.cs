// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Topologies.NetworkSearchTemplate: a
// stored network trace (type, direction, action and its conditions) of a logical topology.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplate
    {
        public enum TraceType
        {
            Flags,
            Path,
        }

        public enum TraceDirection
        {
            Both,
            Upstream,
            Downstream,
        }

        public enum TraceAction
        {
            UseForTrace,
        }

        public long ID { get; internal set; }

        public string Name { get; set; }

        public TraceType Type { get; set; }

        public TraceDirection Direction { get; set; }

        public string Comment { get; set; }

        public TraceAction Action { get; set; }

        public bool Active { get; set; }

        public List<NetworkSearchTemplateCondition> Conditions { get; } = new List<NetworkSearchTemplateCondition>();
    }
}
