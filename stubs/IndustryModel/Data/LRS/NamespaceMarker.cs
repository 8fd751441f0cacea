// Stand-in for the Industry Model's Autodesk.Map.IM.Data.LRS namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.LRS
{
    internal static class NamespaceMarker
    {
    }
}
