// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Plugins namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Forms.Plugins
{
    internal static class NamespaceMarker
    {
    }
}
