// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Property namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Property
{
    internal static class NamespaceMarker
    {
    }
}
