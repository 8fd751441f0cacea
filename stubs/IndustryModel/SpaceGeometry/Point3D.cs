// Stand-in for the Industry Model's Autodesk.Map.IM.SpaceGeometry.Point3D: a point in space.
namespace Autodesk.Map.IM.SpaceGeometry
{
    public class Point3D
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

        public double DistanceTo(Point3D other) =>
            System.Math.Sqrt((other.X - X) * (other.X - X) + (other.Y - Y) * (other.Y - Y) + (other.Z - Z) * (other.Z - Z));

        public override bool Equals(object obj) => obj is Point3D other && other.X == X && other.Y == Y && other.Z == Z;

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
    }
}
