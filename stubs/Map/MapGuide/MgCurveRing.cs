// Stand-in for MapGuide's OSGeo.MapGuide.MgCurveRing: a closed line of straight and arc segments,
// the boundary of a curve polygon.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    public class MgCurveRing : MgGeometryComponent
    {
        internal MgCurveRing(IReadOnlyList<MgCurveSegment> segments)
            : base(MgGeometryComponentType.CurveRing)
        {
            Segments = segments;
        }

        internal IReadOnlyList<MgCurveSegment> Segments { get; }

        public int Count => Segments.Count;

        public int GetCount() => Segments.Count;

        public MgCurveSegment GetSegment(int index) => Segments[index];
    }
}
