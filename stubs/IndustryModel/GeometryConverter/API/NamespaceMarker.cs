// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.API namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.GeometryConverter.API
{
    internal static class NamespaceMarker
    {
    }
}
