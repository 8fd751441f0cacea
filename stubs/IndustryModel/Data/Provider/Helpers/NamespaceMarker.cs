// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.Helpers namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Provider.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
