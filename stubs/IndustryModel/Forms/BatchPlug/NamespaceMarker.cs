// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.BatchPlug namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Forms.BatchPlug
{
    internal static class NamespaceMarker
    {
    }
}
