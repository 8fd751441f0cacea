// Stand-in for the Industry Model's Autodesk.Map.IM.Math.Arc: a circular arc from a start to an end
// point, given by a third point on it, by its radius (positive: turning left, counter-clockwise;
// negative: turning right; the shorter arc) or by its centre and direction.
using System;

namespace Autodesk.Map.IM.Math
{
    public class Arc
    {
        /// <summary>The arc from the start through the middle point to the end.</summary>
        public Arc(Point3D start, Point3D middle, Point3D end)
        {
            var d = 2 * ((start.X - end.X) * (middle.Y - end.Y) - (middle.X - end.X) * (start.Y - end.Y));
            if (System.Math.Abs(d) < Calculations.Tolerance)
            {
                throw new ArgumentException("The three points lie on a line.");
            }
            var s = Sq(start.X - end.X) + Sq(start.Y - end.Y);
            var m = Sq(middle.X - end.X) + Sq(middle.Y - end.Y);
            var cx = end.X + (s * (middle.Y - end.Y) - m * (start.Y - end.Y)) / d;
            var cy = end.Y + (m * (start.X - end.X) - s * (middle.X - end.X)) / d;
            var cross = (middle.X - start.X) * (end.Y - middle.Y) - (middle.Y - start.Y) * (end.X - middle.X);
            Set(start, end, new Point3D(cx, cy, (start.Z + end.Z) / 2), cross < 0);
        }

        /// <summary>The shorter arc of that radius between the points; its sign gives the direction.</summary>
        public Arc(Point3D start, Point3D end, double radius)
        {
            var chord = System.Math.Sqrt(Sq(end.X - start.X) + Sq(end.Y - start.Y));
            if (radius == 0 || System.Math.Abs(radius) < chord / 2 - Calculations.Tolerance || chord < Calculations.Tolerance)
            {
                throw new ArgumentException("No arc of that radius joins the points.");
            }
            var r = System.Math.Abs(radius);
            var h = System.Math.Sqrt(System.Math.Max(0, r * r - chord * chord / 4));
            // The centre lies on the chord's perpendicular, left of start->end for a counter-clockwise arc.
            var side = radius > 0 ? 1 : -1;
            var nx = -(end.Y - start.Y) / chord * side;
            var ny = (end.X - start.X) / chord * side;
            Set(start, end, new Point3D((start.X + end.X) / 2 + nx * h, (start.Y + end.Y) / 2 + ny * h, (start.Z + end.Z) / 2), radius < 0);
        }

        public Arc(Point3D start, Point3D end, Point3D center, bool clockwise)
        {
            Set(start, end, center, clockwise);
        }

        public Point3D StartPoint { get; private set; }

        public Point3D EndPoint { get; private set; }

        /// <summary>The point halfway along the arc.</summary>
        public Point3D MidPoint { get; private set; }

        public Point3D Center { get; private set; }

        public double Radius { get; private set; }

        public bool Clockwise { get; private set; }

        /// <summary>The tangent of a quarter of the arc's angle, negative for a clockwise arc.</summary>
        public double Bulge { get; private set; }

        private void Set(Point3D start, Point3D end, Point3D center, bool clockwise)
        {
            StartPoint = new Point3D(start.X, start.Y, start.Z);
            EndPoint = new Point3D(end.X, end.Y, end.Z);
            Center = center;
            Clockwise = clockwise;
            Radius = System.Math.Sqrt(Sq(start.X - center.X) + Sq(start.Y - center.Y));
            var a1 = System.Math.Atan2(start.Y - center.Y, start.X - center.X);
            var a2 = System.Math.Atan2(end.Y - center.Y, end.X - center.X);
            var sweep = clockwise ? a1 - a2 : a2 - a1;
            while (sweep <= 0)
            {
                sweep += 2 * System.Math.PI;
            }
            var mid = a1 + (clockwise ? -sweep / 2 : sweep / 2);
            MidPoint = new Point3D(center.X + Radius * System.Math.Cos(mid), center.Y + Radius * System.Math.Sin(mid), (start.Z + end.Z) / 2);
            Bulge = System.Math.Tan(sweep / 4) * (clockwise ? -1 : 1);
        }

        private static double Sq(double value) => value * value;
    }
}
