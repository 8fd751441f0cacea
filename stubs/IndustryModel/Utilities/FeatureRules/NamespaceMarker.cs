// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.FeatureRules namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Utilities.FeatureRules
{
    internal static class NamespaceMarker
    {
    }
}
