// Stand-in for the Industry Model's Autodesk.Map.IM.Math.Point3D: a point in space.
namespace Autodesk.Map.IM.Math
{
    public struct Point3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }
}
