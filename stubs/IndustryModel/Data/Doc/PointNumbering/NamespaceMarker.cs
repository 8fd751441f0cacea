// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.PointNumbering namespace: imported without naming any of its types.
namespace Autodesk.Map.IM.Data.Doc.PointNumbering
{
    internal static class NamespaceMarker
    {
    }
}
