// Stand-in for the Industry Model's Autodesk.Map.IM.Data.GDOUtilities namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.GDOUtilities
{
    internal static class NamespaceMarker
    {
    }
}
