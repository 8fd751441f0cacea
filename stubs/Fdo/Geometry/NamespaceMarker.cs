// Stand-in for FDO's OSGeo.FDO.Geometry namespace: the project imports it without naming any of its
// types, so this internal marker only makes the namespace exist.
namespace OSGeo.FDO.Geometry
{
    internal static class NamespaceMarker
    {
    }
}
