// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Linework namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Graphic.Linework
{
    internal static class NamespaceMarker
    {
    }
}
