// Stand-in for the Industry Model's NetworkSearchTemplate: a saved network trace of a logical
// topology (its kind, direction, action and the conditions it applies).
namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchTemplate
    {
        public enum TraceType
        {
            Reachability,
            Cost,
            Flags,
            Path,
            ShortestPath,
        }

        public enum TraceDirection
        {
            Both,
            Upstream,
            Downstream,
            Up,
            Down,
            UpAndDown,
        }

        public enum TraceAction
        {
            Set,
            Add,
            Remove,
            UseForTrace,
            Highlight,
            Select,
            HighlightAndSelect,
        }

        public long ID { get; internal set; } = -1;

        public string Name { get; set; }

        public TraceType Type { get; set; }

        public TraceDirection Direction { get; set; }

        public string Comment { get; set; }

        public TraceAction Action { get; set; }

        public bool Active { get; set; }

        public NetworkSearchTemplateConditionList Conditions { get; } = new NetworkSearchTemplateConditionList();
    }
}
