// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.CommandRegistry.API
{
    internal static class NamespaceMarker
    {
    }
}
