// Stand-in for MapGuide's OSGeo.MapGuide.MgLinearRing: a closed line, the boundary of a polygon.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    public class MgLinearRing : MgRing
    {
        internal MgLinearRing(IReadOnlyList<MgCoordinate> coordinates)
            : base(MgGeometryComponentType.LinearRing)
        {
            Coordinates = coordinates;
        }

        internal IReadOnlyList<MgCoordinate> Coordinates { get; }

        public override MgCoordinateIterator GetCoordinates() => new MgCoordinateIterator(Coordinates);
    }
}
