// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Query namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Query
{
    internal static class NamespaceMarker
    {
    }
}
