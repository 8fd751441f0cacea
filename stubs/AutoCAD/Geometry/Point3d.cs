// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Point3d: a point in space. Two points closer
// than 1e-10 count as equal.
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d : IEquatable<Point3d>
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public static Point3d Origin => new Point3d(0, 0, 0);

        public double DistanceTo(Point3d point) => (this - point).Length;

        public double[] ToArray() => new[] { X, Y, Z };

        public static Point3d operator +(Point3d point, Vector3d vector) => new Point3d(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);

        public static Point3d operator -(Point3d point, Vector3d vector) => new Point3d(point.X - vector.X, point.Y - vector.Y, point.Z - vector.Z);

        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static bool operator ==(Point3d a, Point3d b) => a.DistanceTo(b) <= Point2d.EqualPoint;

        public static bool operator !=(Point3d a, Point3d b) => !(a == b);

        public bool Equals(Point3d other) => this == other;

        public override bool Equals(object obj) => obj is Point3d other && this == other;

        /// <summary>Equal points may differ within the tolerance, so they all share one hash.</summary>
        public override int GetHashCode() => 0;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }
}
