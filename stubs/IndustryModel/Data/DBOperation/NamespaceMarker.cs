// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DBOperation namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.DBOperation
{
    internal static class NamespaceMarker
    {
    }
}
