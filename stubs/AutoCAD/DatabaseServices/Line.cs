// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Line: a straight line between two
// points.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Line : Curve
    {
        public Line(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// There is no open-for-write check here; AutoCAD throws for a line opened only for read.
        /// </summary>
        public Point3d StartPoint { get; set; }

        public Point3d EndPoint { get; set; }

        public override Extents3d? Bounds => Extents3d.Around(new[] { StartPoint, EndPoint });
    }
}
