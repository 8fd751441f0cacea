// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Steps namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Workflows.Steps
{
    internal static class NamespaceMarker
    {
    }
}
