// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.LineSegment3d: the straight piece between two
// points in space.
namespace Autodesk.AutoCAD.Geometry
{
    public class LineSegment3d
    {
        public LineSegment3d(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point3d StartPoint { get; }

        public Point3d EndPoint { get; }

        public Point3d MidPoint => new Point3d((StartPoint.X + EndPoint.X) / 2, (StartPoint.Y + EndPoint.Y) / 2, (StartPoint.Z + EndPoint.Z) / 2);
    }
}
