// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.CircularArc2d: a circular arc in the plane, here
// made from a polyline segment's two points and bulge (the tangent of a quarter of the swept angle;
// positive turns counter-clockwise).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.Geometry
{
    public class CircularArc2d
    {
        internal CircularArc2d(Point2d startPoint, Point2d endPoint, double bulge)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Sweep = 4 * Math.Atan(bulge);
            var chord = startPoint.GetDistanceTo(endPoint);
            Radius = chord / (2 * Math.Abs(Math.Sin(Sweep / 2)));
            // The centre lies on the chord's perpendicular, to the left of it for a positive bulge.
            var offset = chord * (1 - bulge * bulge) / (4 * bulge);
            double ux = (endPoint.X - startPoint.X) / chord, uy = (endPoint.Y - startPoint.Y) / chord;
            Center = new Point2d((startPoint.X + endPoint.X) / 2 - uy * offset, (startPoint.Y + endPoint.Y) / 2 + ux * offset);
            StartAngle = Math.Atan2(startPoint.Y - Center.Y, startPoint.X - Center.X);
        }

        public Point2d StartPoint { get; }

        public Point2d EndPoint { get; }

        internal Point2d Center { get; }

        internal double Radius { get; }

        /// <summary>The swept angle in radians, negative for a clockwise arc.</summary>
        internal double Sweep { get; }

        private double StartAngle { get; }

        /// <summary>The points where the segment crosses the arc, or null when it does not.</summary>
        public Point2d[] IntersectWith(LineSegment2d line)
        {
            double dx = line.EndPoint.X - line.StartPoint.X, dy = line.EndPoint.Y - line.StartPoint.Y;
            double fx = line.StartPoint.X - Center.X, fy = line.StartPoint.Y - Center.Y;
            double a = dx * dx + dy * dy, b = 2 * (fx * dx + fy * dy), c = fx * fx + fy * fy - Radius * Radius;
            var discriminant = b * b - 4 * a * c;
            if (a == 0 || discriminant < 0)
            {
                return null;
            }
            var root = Math.Sqrt(discriminant);
            var points = new[] { (-b - root) / (2 * a), (-b + root) / (2 * a) }.Distinct()
                .Where(t => t >= -1e-10 && t <= 1 + 1e-10)
                .Select(t => new Point2d(line.StartPoint.X + t * dx, line.StartPoint.Y + t * dy))
                .Where(IsOnArc).ToArray();
            return points.Length == 0 ? null : points;
        }

        /// <summary>The arc's end points and the points where it reaches furthest along X and Y.</summary>
        internal IEnumerable<Point2d> ExtremePoints()
        {
            yield return StartPoint;
            yield return EndPoint;
            for (var quarter = 0; quarter < 4; quarter++)
            {
                var point = new Point2d(Center.X + Radius * Math.Cos(quarter * Math.PI / 2), Center.Y + Radius * Math.Sin(quarter * Math.PI / 2));
                if (IsOnArc(point))
                {
                    yield return point;
                }
            }
        }

        private bool IsOnArc(Point2d point)
        {
            var angle = Math.Atan2(point.Y - Center.Y, point.X - Center.X);
            var swept = Sweep >= 0 ? angle - StartAngle : StartAngle - angle;
            swept = (swept % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI);
            return swept <= Math.Abs(Sweep) + 1e-10 || swept >= 2 * Math.PI - 1e-10;
        }
    }
}
