// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.GeomFactory: makes the geometry of
// a feature from plane geometry.
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class GeomFactory
    {
        public static GeomFactory Default { get; } = new GeomFactory();

        public LineString BuildGeometry(Line2D line) => (LineString)line.BuildGeometry();

        public Geometry BuildGeometry(Point2D point) => new Point(point.X, point.Y);

        public Polygon BuildGeometry(Polygon2D polygon) => polygon.ToPolygon();

        /// <summary>The line of the vertices in space (with their heights).</summary>
        public LineString BuildGeometry(SpaceGeometry.Line3D line) => new LineString(System.Linq.Enumerable.Select(line.Points, p => (Point)new LinePoint(p.X, p.Y, p.Z, Interpretations.Linear)));

        /// <summary>The surface of the ring in space (with its heights).</summary>
        public Polygon BuildGeometry(SpaceGeometry.Polygon3D polygon) => new Polygon(BuildGeometry(polygon.OuterRing).Points);
    }
}
