// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.HelperMethods namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Workflows.HelperMethods
{
    internal static class NamespaceMarker
    {
    }
}
