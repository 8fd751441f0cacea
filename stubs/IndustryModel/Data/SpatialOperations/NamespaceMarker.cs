// Stand-in for the Industry Model's Autodesk.Map.IM.Data.SpatialOperations namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.SpatialOperations
{
    internal static class NamespaceMarker
    {
    }
}
