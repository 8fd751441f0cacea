// Stand-in for the Industry Model Electric module's Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils namespace: the
// project imports it without naming any of its types, so this internal marker only makes the namespace exist.
namespace Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils
{
    internal static class NamespaceMarker
    {
    }
}
