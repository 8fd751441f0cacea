// Stand-in for the Industry Model's Autodesk.Map.IM.Logging namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Logging
{
    internal static class NamespaceMarker
    {
    }
}
