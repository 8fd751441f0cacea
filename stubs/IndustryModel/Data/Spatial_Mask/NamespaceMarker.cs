// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Spatial_Mask namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Spatial_Mask
{
    internal static class NamespaceMarker
    {
    }
}
