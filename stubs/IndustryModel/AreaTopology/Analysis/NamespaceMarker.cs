// Stand-in for the Industry Model's Autodesk.Map.IM.AreaTopology.Analysis namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.AreaTopology.Analysis
{
    internal static class NamespaceMarker
    {
    }
}
