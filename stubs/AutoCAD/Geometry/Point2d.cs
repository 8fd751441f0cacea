// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Point2d: a point in the plane. Two points closer
// than 1e-10 count as equal (the geometric tolerance the project's comparisons rely on).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d : IEquatable<Point2d>
    {
        internal const double EqualPoint = 1e-10;

        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public static Point2d Origin => new Point2d(0, 0);

        public double GetDistanceTo(Point2d point) => Math.Sqrt((X - point.X) * (X - point.X) + (Y - point.Y) * (Y - point.Y));

        public static bool operator ==(Point2d a, Point2d b) => a.GetDistanceTo(b) <= EqualPoint;

        public static bool operator !=(Point2d a, Point2d b) => !(a == b);

        public bool Equals(Point2d other) => this == other;

        public override bool Equals(object obj) => obj is Point2d other && this == other;

        /// <summary>Equal points may differ within the tolerance, so they all share one hash.</summary>
        public override int GetHashCode() => 0;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
    }
}
