// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Geometry namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Geometry
{
    internal static class NamespaceMarker
    {
    }
}
