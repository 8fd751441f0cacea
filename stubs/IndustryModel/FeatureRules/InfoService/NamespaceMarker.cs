// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.InfoService namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.FeatureRules.InfoService
{
    internal static class NamespaceMarker
    {
    }
}
