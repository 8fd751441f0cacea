// Stand-in for the Industry Model's Autodesk.Map.IM.BaseFeatureRules.PointNumbering namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering
{
    internal static class NamespaceMarker
    {
    }
}
