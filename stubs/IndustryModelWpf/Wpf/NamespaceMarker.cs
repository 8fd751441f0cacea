// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Wpf namespace: the project imports it
// without naming any of its types, so this internal marker only makes the namespace exist.
namespace Autodesk.Map.IM.Forms.Wpf
{
    internal static class NamespaceMarker
    {
    }
}
