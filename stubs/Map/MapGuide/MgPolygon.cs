// Stand-in for MapGuide's OSGeo.MapGuide.MgPolygon: an area bounded by an exterior ring, with holes
// bounded by interior rings.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    public class MgPolygon : MgGeometry
    {
        private readonly IReadOnlyList<MgLinearRing> interiorRings;

        internal MgPolygon(MgLinearRing exteriorRing, IReadOnlyList<MgLinearRing> interiorRings)
            : base(FDO.Common.GeometryType.GeometryType_Polygon)
        {
            ExteriorRing = exteriorRing;
            this.interiorRings = interiorRings;
        }

        internal MgLinearRing ExteriorRing { get; }

        public MgLinearRing GetExteriorRing() => ExteriorRing;

        public int GetInteriorRingCount() => interiorRings.Count;

        public MgLinearRing GetInteriorRing(int index) => interiorRings[index];
    }
}
