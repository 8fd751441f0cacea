// Stand-in for MapGuide's OSGeo.MapGuide.MgCoordinateIterator: walks the coordinates of a
// geometry, MoveNext before the first.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    public class MgCoordinateIterator
    {
        private readonly IReadOnlyList<MgCoordinate> coordinates;
        private int index = -1;

        internal MgCoordinateIterator(IReadOnlyList<MgCoordinate> coordinates)
        {
            this.coordinates = coordinates;
        }

        public bool MoveNext() => ++index < coordinates.Count;

        public MgCoordinate GetCurrent() => index >= 0 && index < coordinates.Count ? coordinates[index] : throw new MgException("The iterator is not on a coordinate.");
    }
}
