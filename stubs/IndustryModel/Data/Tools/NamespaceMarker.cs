// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Tools namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Tools
{
    internal static class NamespaceMarker
    {
    }
}
