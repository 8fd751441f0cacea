// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.LineSegment2d: the straight piece between two
// points in the plane.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class LineSegment2d
    {
        /// <summary>A segment from the origin to (1,0).</summary>
        public LineSegment2d()
            : this(Point2d.Origin, new Point2d(1, 0))
        {
        }

        public LineSegment2d(Point2d startPoint, Point2d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point2d StartPoint { get; private set; }

        public Point2d EndPoint { get; private set; }

        public Point2d MidPoint => new Point2d((StartPoint.X + EndPoint.X) / 2, (StartPoint.Y + EndPoint.Y) / 2);

        /// <summary>The unit vector from the start to the end point (zero for a zero-length segment).</summary>
        public Vector2d Direction
        {
            get
            {
                var length = StartPoint.GetDistanceTo(EndPoint);
                return length == 0 ? new Vector2d(0, 0) : new Vector2d((EndPoint.X - StartPoint.X) / length, (EndPoint.Y - StartPoint.Y) / length);
            }
        }

        /// <summary>Moves the segment onto the two points.</summary>
        public LineSegment2d Set(Point2d startPoint, Point2d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            return this;
        }

        /// <summary>True when the point lies on the segment, within the point tolerance.</summary>
        public bool IsOn(Point2d point) => DistanceTo(point) <= Point2d.EqualPoint;

        /// <summary>The point where the two segments cross, or null when they do not (parallel ones never do).</summary>
        public Point2d[] IntersectWith(LineSegment2d other)
        {
            double dx1 = EndPoint.X - StartPoint.X, dy1 = EndPoint.Y - StartPoint.Y;
            double dx2 = other.EndPoint.X - other.StartPoint.X, dy2 = other.EndPoint.Y - other.StartPoint.Y;
            var denominator = dx1 * dy2 - dy1 * dx2;
            if (Math.Abs(denominator) < 1e-20)
            {
                return null;
            }
            double sx = other.StartPoint.X - StartPoint.X, sy = other.StartPoint.Y - StartPoint.Y;
            var t = (sx * dy2 - sy * dx2) / denominator;
            var u = (sx * dy1 - sy * dx1) / denominator;
            const double tolerance = 1e-10;
            if (t < -tolerance || t > 1 + tolerance || u < -tolerance || u > 1 + tolerance)
            {
                return null;
            }
            return new[] { new Point2d(StartPoint.X + t * dx1, StartPoint.Y + t * dy1) };
        }

        internal double DistanceTo(Point2d point)
        {
            double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y;
            var lengthSquared = dx * dx + dy * dy;
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - StartPoint.X) * dx + (point.Y - StartPoint.Y) * dy) / lengthSquared));
            return point.GetDistanceTo(new Point2d(StartPoint.X + t * dx, StartPoint.Y + t * dy));
        }
    }
}
