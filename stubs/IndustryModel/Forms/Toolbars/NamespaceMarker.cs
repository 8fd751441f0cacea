// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Toolbars namespace: the project imports it without naming any of its types, so this internal marker only makes the namespace exist.
namespace Autodesk.Map.IM.Forms.Toolbars
{
    internal static class NamespaceMarker
    {
    }
}
