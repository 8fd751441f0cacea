// Stand-in for MapGuide's OSGeo.MapGuide.MgPoint: a point geometry.
namespace OSGeo.MapGuide
{
    /// <summary>
    /// GetCoordinates iterates a one-element list of its coordinate.
    /// </summary>
    public class MgPoint : MgGeometry
    {
        internal MgPoint(MgCoordinate coordinate)
            : base(FDO.Common.GeometryType.GeometryType_Point)
        {
            Coordinate = coordinate;
        }

        public MgCoordinate Coordinate { get; }

        public MgCoordinate GetCoordinate() => Coordinate;

        public MgCoordinateIterator GetCoordinates() => new MgCoordinateIterator(new[] { Coordinate });
    }
}
