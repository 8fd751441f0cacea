// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.Builder namespace: the project imports it
// without naming any of its types, so this internal marker only makes the namespace exist.
namespace Autodesk.Map.IM.Workflows.Forms.Builder
{
    internal static class NamespaceMarker
    {
    }
}
