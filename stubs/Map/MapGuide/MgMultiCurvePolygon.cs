// Stand-in for MapGuide's OSGeo.MapGuide.MgMultiCurvePolygon: several curve polygons as one geometry.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Overlays on it return polygons, never another MgMultiCurvePolygon.
    /// </summary>
    public class MgMultiCurvePolygon : MgGeometry
    {
        internal MgMultiCurvePolygon(IReadOnlyList<MgCurvePolygon> members)
            : base(FDO.Common.GeometryType.GeometryType_MultiCurvePolygon)
        {
            Members = members;
        }

        internal override IReadOnlyList<MgGeometry> Members { get; }

        public int Count => Members.Count;

        public MgCurvePolygon GetCurvePolygon(int index) => (MgCurvePolygon)Members[index];
    }
}
