// Stand-in for MapGuide's OSGeo.MapGuide.MgLinearSegment: straight pieces of a curve through its
// vertices (the first one is where the segment before it ends).
using System.Collections.Generic;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgLinearSegment : MgCurveSegment
    {
        internal MgLinearSegment(IReadOnlyList<MgCoordinate> coordinates)
            : base(MgGeometryComponentType.LinearSegment)
        {
            Coordinates = coordinates;
        }

        internal IReadOnlyList<MgCoordinate> Coordinates { get; }

        internal override MgCoordinate Start => Coordinates.First();

        internal override MgCoordinate End => Coordinates.Last();

        public MgCoordinateIterator GetCoordinates() => new MgCoordinateIterator(Coordinates);
    }
}
