// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Host namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Tools.Host
{
    internal static class NamespaceMarker
    {
    }
}
