// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.OverlayOperation namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.PlaneGeometry.OverlayOperation
{
    internal static class NamespaceMarker
    {
    }
}
