// Stand-in for the Industry Model's Autodesk.Map.IM.API.Batch namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.API.Batch
{
    internal static class NamespaceMarker
    {
    }
}
