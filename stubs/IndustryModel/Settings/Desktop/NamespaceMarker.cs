// Stand-in for the Industry Model's Autodesk.Map.IM.Settings.Desktop namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Settings.Desktop
{
    internal static class NamespaceMarker
    {
    }
}
