// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.DataValidation namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Tools.DataValidation
{
    internal static class NamespaceMarker
    {
    }
}
