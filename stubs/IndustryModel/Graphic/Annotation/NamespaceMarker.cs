// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Annotation namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Graphic.Annotation
{
    internal static class NamespaceMarker
    {
    }
}
