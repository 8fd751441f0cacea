// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.DAL.Queries
{
    internal static class NamespaceMarker
    {
    }
}
