// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Circle: a circle in the XY plane.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Circle : Curve
    {
        public Point3d Center { get; set; }

        public double Radius { get; set; }

        public override Extents3d? Bounds =>
            new Extents3d(new Point3d(Center.X - Radius, Center.Y - Radius, Center.Z), new Point3d(Center.X + Radius, Center.Y + Radius, Center.Z));
    }
}
