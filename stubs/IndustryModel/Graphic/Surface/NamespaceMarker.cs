// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Surface namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Graphic.Surface
{
    internal static class NamespaceMarker
    {
    }
}
