// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.Comparers namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Collections.Generic.Comparers
{
    internal static class NamespaceMarker
    {
    }
}
