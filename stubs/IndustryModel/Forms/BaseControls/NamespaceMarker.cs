// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.BaseControls namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Forms.BaseControls
{
    internal static class NamespaceMarker
    {
    }
}
