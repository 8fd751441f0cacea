// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.AutoCAD namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.GeometryConverter.AutoCAD
{
    internal static class NamespaceMarker
    {
    }
}
