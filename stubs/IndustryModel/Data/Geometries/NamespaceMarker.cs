// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Geometries namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Geometries
{
    internal static class NamespaceMarker
    {
    }
}
