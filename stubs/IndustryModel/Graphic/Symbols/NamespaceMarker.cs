// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Symbols namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Graphic.Symbols
{
    internal static class NamespaceMarker
    {
    }
}
