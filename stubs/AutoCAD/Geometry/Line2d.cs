// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Line2d: a line in the plane through two points.
namespace Autodesk.AutoCAD.Geometry
{
    public class Line2d
    {
        /// <summary>The X axis.</summary>
        public Line2d()
            : this(Point2d.Origin, new Point2d(1, 0))
        {
        }

        public Line2d(Point2d startPoint, Point2d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point2d StartPoint { get; }

        public Point2d EndPoint { get; }
    }
}
