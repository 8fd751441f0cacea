// Stand-in for MapGuide's OSGeo.MapGuide.MgMultiPolygon: several polygons as one geometry.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Overlays drop empty NTS polygons before building it.
    /// </summary>
    public class MgMultiPolygon : MgGeometry
    {
        internal MgMultiPolygon(IReadOnlyList<MgPolygon> members)
            : base(FDO.Common.GeometryType.GeometryType_MultiPolygon)
        {
            Members = members;
        }

        internal override IReadOnlyList<MgGeometry> Members { get; }

        public int Count => Members.Count;

        public MgPolygon GetPolygon(int index) => (MgPolygon)Members[index];
    }
}
