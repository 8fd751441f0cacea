// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Edit namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Edit
{
    internal static class NamespaceMarker
    {
    }
}
