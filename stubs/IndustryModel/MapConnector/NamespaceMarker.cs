// Stand-in for the Industry Model's Autodesk.Map.IM.MapConnector namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.MapConnector
{
    internal static class NamespaceMarker
    {
    }
}
