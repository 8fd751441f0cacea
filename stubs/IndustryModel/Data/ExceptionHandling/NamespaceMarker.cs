// Stand-in for the Industry Model's Autodesk.Map.IM.Data.ExceptionHandling namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.ExceptionHandling
{
    internal static class NamespaceMarker
    {
    }
}
