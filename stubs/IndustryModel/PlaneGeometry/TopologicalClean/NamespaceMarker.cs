// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.TopologicalClean namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.PlaneGeometry.TopologicalClean
{
    internal static class NamespaceMarker
    {
    }
}
