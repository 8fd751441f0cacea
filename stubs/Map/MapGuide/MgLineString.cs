// Stand-in for MapGuide's OSGeo.MapGuide.MgLineString: a line through its vertices.
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// StartCoordinate and EndCoordinate throw on a line without vertices.
    /// </summary>
    public class MgLineString : MgGeometry
    {
        internal MgLineString(IReadOnlyList<MgCoordinate> coordinates)
            : base(FDO.Common.GeometryType.GeometryType_LineString)
        {
            Coordinates = coordinates;
        }

        internal IReadOnlyList<MgCoordinate> Coordinates { get; }

        public MgCoordinate StartCoordinate => Coordinates[0];

        public MgCoordinate EndCoordinate => Coordinates[Coordinates.Count - 1];

        public MgCoordinateIterator GetCoordinates() => new MgCoordinateIterator(Coordinates);
    }
}
