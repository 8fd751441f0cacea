// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.GeomFactory: builds geometries of plane
// geometry objects.
namespace Autodesk.Map.IM.Graphic
{
    public class GeomFactory
    {
        public static GeomFactory Default { get; } = new GeomFactory();

        public Geometry BuildGeometry(PlaneGeometry.Point2D point) => new Point(point.X, point.Y);
    }
}
