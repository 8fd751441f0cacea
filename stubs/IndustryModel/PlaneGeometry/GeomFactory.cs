// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.GeomFactory: makes the geometry of
// a feature from plane geometry.
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class GeomFactory
    {
        public static GeomFactory Default { get; } = new GeomFactory();

        public Geometry BuildGeometry(Line2D line) => line.BuildGeometry();

        public Geometry BuildGeometry(Point2D point) => new Point(point.X, point.Y);
    }
}
