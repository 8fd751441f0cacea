// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Localization namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Workflows.Localization
{
    internal static class NamespaceMarker
    {
    }
}
