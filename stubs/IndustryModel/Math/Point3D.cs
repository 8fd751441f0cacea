// Stand-in for the Industry Model's Autodesk.Map.IM.Math.Point3D: a point in space.
namespace Autodesk.Map.IM.Math
{
    public class Point3D : Point
    {
        public Point3D()
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Z { get; set; }
    }
}
