// Stand-in for the Industry Model's Autodesk.Map.IM.LRS.API.Tracing.Graph: the network graph an axis
// may be traced in (the callers build their axes without one).
namespace Autodesk.Map.IM.LRS.API.Tracing
{
    public class Graph<T>
    {
    }
}
