// Stand-in for MapGuide's OSGeo.MapGuide.MgArcSegment: a circular arc from a start through a
// control point to an end point.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgArcSegment : MgCurveSegment
    {
        internal MgArcSegment(MgCoordinate start, MgCoordinate control, MgCoordinate end)
            : base(MgGeometryComponentType.ArcSegment)
        {
            StartCoordinate = start;
            ControlCoordinate = control;
            EndCoordinate = end;
        }

        public MgCoordinate StartCoordinate { get; }

        public MgCoordinate ControlCoordinate { get; }

        public MgCoordinate EndCoordinate { get; }

        internal override MgCoordinate Start => StartCoordinate;

        internal override MgCoordinate End => EndCoordinate;

        /// <summary>The centre of mass of the arc (the chord's middle when the three points are on one line).</summary>
        public MgPoint Centroid
        {
            get
            {
                var angle = IncludedAngle();
                if (angle == 0 || !(Centre() is MgCoordinate centre))
                {
                    return new MgPoint(new MgCoordinate((StartCoordinate.X + EndCoordinate.X) / 2, (StartCoordinate.Y + EndCoordinate.Y) / 2));
                }
                // The arc's middle is the start turned about the centre by half the included angle.
                double dx = StartCoordinate.X - centre.X, dy = StartCoordinate.Y - centre.Y;
                double cos = Math.Cos(angle / 2), sin = Math.Sin(angle / 2);
                var factor = Math.Sin(Math.Abs(angle) / 2) / (Math.Abs(angle) / 2);
                return new MgPoint(new MgCoordinate(centre.X + factor * (dx * cos - dy * sin), centre.Y + factor * (dx * sin + dy * cos)));
            }
        }

        /// <summary>The tangent of a quarter of the included angle, as a drawing's polyline keeps an arc.</summary>
        internal double Bulge => Math.Tan(IncludedAngle() / 4);

        /// <summary>Points along the arc from start to end, at most 5° apart (start and end alone for three points on one line).</summary>
        internal IReadOnlyList<MgCoordinate> Points()
        {
            var angle = IncludedAngle();
            if (angle == 0 || !(Centre() is MgCoordinate centre))
            {
                return new[] { StartCoordinate, EndCoordinate };
            }
            var steps = (int)Math.Ceiling(Math.Abs(angle) / (Math.PI / 36));
            double dx = StartCoordinate.X - centre.X, dy = StartCoordinate.Y - centre.Y;
            return Enumerable.Range(0, steps + 1).Select(i =>
            {
                var turn = angle * i / steps;
                return i == 0 ? StartCoordinate : i == steps ? EndCoordinate
                    : new MgCoordinate(centre.X + dx * Math.Cos(turn) - dy * Math.Sin(turn), centre.Y + dx * Math.Sin(turn) + dy * Math.Cos(turn));
            }).ToList();
        }

        public MgCoordinate GetStartCoordinate() => StartCoordinate;

        public MgCoordinate GetControlCoordinate() => ControlCoordinate;

        public MgCoordinate GetEndCoordinate() => EndCoordinate;

        /// <summary>The angle the arc turns about its centre, positive counter-clockwise; 0 for three points on one line.</summary>
        private double IncludedAngle()
        {
            double ax = StartCoordinate.X - ControlCoordinate.X, ay = StartCoordinate.Y - ControlCoordinate.Y;
            double bx = EndCoordinate.X - ControlCoordinate.X, by = EndCoordinate.Y - ControlCoordinate.Y;
            var cross = bx * ay - by * ax;
            if (Math.Abs(cross) < 1e-12)
            {
                return 0;
            }
            // The angle at the control point is π minus half the included angle.
            var atControl = Math.Acos(Math.Max(-1, Math.Min(1, (ax * bx + ay * by) / Math.Sqrt((ax * ax + ay * ay) * (bx * bx + by * by)))));
            return Math.Sign(cross) * 2 * (Math.PI - atControl);
        }

        private MgCoordinate Centre()
        {
            double x1 = StartCoordinate.X, y1 = StartCoordinate.Y, x2 = ControlCoordinate.X, y2 = ControlCoordinate.Y, x3 = EndCoordinate.X, y3 = EndCoordinate.Y;
            var d = 2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2));
            if (Math.Abs(d) < 1e-12)
            {
                return null;
            }
            double s1 = x1 * x1 + y1 * y1, s2 = x2 * x2 + y2 * y2, s3 = x3 * x3 + y3 * y3;
            return new MgCoordinate((s1 * (y2 - y3) + s2 * (y3 - y1) + s3 * (y1 - y2)) / d, (s1 * (x3 - x2) + s2 * (x1 - x3) + s3 * (x2 - x1)) / d);
        }
    }
}
