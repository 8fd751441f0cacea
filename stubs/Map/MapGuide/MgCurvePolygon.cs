// Stand-in for MapGuide's OSGeo.MapGuide.MgCurvePolygon: an area bounded by curve rings.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    public class MgCurvePolygon : MgGeometry
    {
        private readonly IReadOnlyList<MgCurveRing> interiorRings;

        internal MgCurvePolygon(MgCurveRing exteriorRing, IReadOnlyList<MgCurveRing> interiorRings)
            : base(FDO.Common.GeometryType.GeometryType_CurvePolygon)
        {
            ExteriorRing = exteriorRing;
            this.interiorRings = interiorRings;
        }

        internal MgCurveRing ExteriorRing { get; }

        public MgCurveRing GetExteriorRing() => ExteriorRing;

        public int GetInteriorRingCount() => interiorRings.Count;

        /// <summary>
        /// An index out of range throws the list's own .NET exception here, not MapGuide's
        /// MgIndexOutOfRangeException.
        /// </summary>
        public MgCurveRing GetInteriorRing(int index) => interiorRings[index];
    }
}
