// Stand-in for the Industry Model's Autodesk.Map.IM.Data.WorkSpace namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.WorkSpace
{
    internal static class NamespaceMarker
    {
    }
}
