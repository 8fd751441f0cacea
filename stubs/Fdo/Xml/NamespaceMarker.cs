// Stand-in for FDO's OSGeo.FDO.Xml namespace: imported without naming any of its types.
namespace OSGeo.FDO.Xml
{
    internal static class NamespaceMarker
    {
    }
}
