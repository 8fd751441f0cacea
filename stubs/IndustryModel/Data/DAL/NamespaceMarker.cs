// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.DAL
{
    internal static class NamespaceMarker
    {
    }
}
