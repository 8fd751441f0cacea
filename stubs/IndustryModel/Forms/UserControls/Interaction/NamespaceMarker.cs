// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.Interaction namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Forms.UserControls.Interaction
{
    internal static class NamespaceMarker
    {
    }
}
