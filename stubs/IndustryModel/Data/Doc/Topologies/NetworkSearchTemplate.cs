// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.Topologies.NetworkSearchTemplate: a
// saved network trace of a logical topology (its kind, direction, what it does with the result and
// the conditions it applies).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplate
    {
        public enum TraceType
        {
            Reachability,
            ShortestPath,
        }

        public enum TraceDirection
        {
            Up,
            Down,
            UpAndDown,
        }

        public enum TraceAction
        {
            Highlight,
            Select,
            HighlightAndSelect,
        }

        public string Name { get; set; }

        public TraceType Type { get; set; }

        public TraceDirection Direction { get; set; }

        public string Comment { get; set; }

        public TraceAction Action { get; set; }

        public bool Active { get; set; }

        public List<NetworkSearchTemplateCondition> Conditions { get; } = new List<NetworkSearchTemplateCondition>();
    }
}
