// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Windows namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Forms.Windows
{
    internal static class NamespaceMarker
    {
    }
}
