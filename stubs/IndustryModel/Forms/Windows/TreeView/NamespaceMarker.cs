// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Windows.TreeView namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Forms.Windows.TreeView
{
    internal static class NamespaceMarker
    {
    }
}
