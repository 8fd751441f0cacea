// Stand-in for the Industry Model's Autodesk.Map.IM.Configuration namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Configuration
{
    internal static class NamespaceMarker
    {
    }
}
