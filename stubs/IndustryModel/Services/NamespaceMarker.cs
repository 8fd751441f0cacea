// Stand-in for the Industry Model's Autodesk.Map.IM.Services namespace: the parts import it without
// naming any of its types that the stand-in holds, so this internal marker only makes the namespace exist.
namespace Autodesk.Map.IM.Services
{
    internal static class NamespaceMarker
    {
    }
}
