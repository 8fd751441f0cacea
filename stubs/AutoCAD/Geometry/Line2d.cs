// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Line2d: a line in the plane through two points.
namespace Autodesk.AutoCAD.Geometry
{
    public class Line2d
    {
        public Line2d(Point2d startPoint, Point2d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point2d StartPoint { get; }

        public Point2d EndPoint { get; }
    }
}
