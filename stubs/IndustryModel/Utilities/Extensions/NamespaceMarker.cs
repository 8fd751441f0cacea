// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.Extensions namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Utilities.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
