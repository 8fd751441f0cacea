// Stand-in for the Industry Model's Autodesk.Map.IM.API namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.API
{
    internal static class NamespaceMarker
    {
    }
}
