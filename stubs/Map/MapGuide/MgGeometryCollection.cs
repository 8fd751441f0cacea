// Stand-in for MapGuide's OSGeo.MapGuide.MgGeometryCollection: an ordered list of geometries.
using System.Collections.ObjectModel;

namespace OSGeo.MapGuide
{
    public class MgGeometryCollection : Collection<MgGeometry>
    {
        public int GetCount() => Count;
    }
}
