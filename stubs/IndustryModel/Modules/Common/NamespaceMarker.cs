// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common namespace: the project imports it without naming any of its types, so this internal marker only makes the namespace exist.
namespace Autodesk.Map.IM.Modules.Common
{
    internal static class NamespaceMarker
    {
    }
}
