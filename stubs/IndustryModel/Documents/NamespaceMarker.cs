// Stand-in for the Industry Model's Autodesk.Map.IM.Documents namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Documents
{
    internal static class NamespaceMarker
    {
    }
}
