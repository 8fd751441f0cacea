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

        /// <summary>Points are equal when their coordinates are.</summary>
        public override bool Equals(object obj) => obj is Point3D other && other.X == X && other.Y == Y && other.Z == Z;

        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
    }
}
