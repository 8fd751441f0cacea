// Stand-in for the Industry Model's AffineTransformation: x' = A x + B y + C, y' = D x + E y + F.
using System;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class AffineTransformation
    {
        private double a = 1, b, c, d, e = 1, f;

        public AffineTransformation()
        {
        }

        private AffineTransformation(double a, double b, double c, double d, double e, double f)
        {
            this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f;
        }

        public static AffineTransformation Translation(double dx, double dy) => new AffineTransformation(1, 0, dx, 0, 1, dy);

        public static AffineTransformation Rotation(Point2D center, double angle)
        {
            var cos = System.Math.Cos(angle);
            var sin = System.Math.Sin(angle);
            return new AffineTransformation(cos, -sin, center.X - cos * center.X + sin * center.Y, sin, cos, center.Y - sin * center.X - cos * center.Y);
        }

        public static AffineTransformation Scaling(Point2D center, double factor) =>
            new AffineTransformation(factor, 0, center.X * (1 - factor), 0, factor, center.Y * (1 - factor));

        /// <summary>Whether the transformation mirrors (its determinant is negative).</summary>
        public bool IsMirror => a * e - b * d < 0;

        public AffineTransformation Clone() => new AffineTransformation(a, b, c, d, e, f);

        public Point2D Transform(Point2D point) => new Point2D(a * point.X + b * point.Y + c, d * point.X + e * point.Y + f);

        /// <summary>This transformation followed by the other.</summary>
        public void CombineWith(AffineTransformation other)
        {
            var o = other;
            var na = o.a * a + o.b * d; var nb = o.a * b + o.b * e; var nc = o.a * c + o.b * f + o.c;
            var nd = o.d * a + o.e * d; var ne = o.d * b + o.e * e; var nf = o.d * c + o.e * f + o.f;
            a = na; b = nb; c = nc; d = nd; e = ne; f = nf;
        }

        public void TranslateBy(Vector2D vector) => CombineWith(Translation(vector.X, vector.Y));

        public void RotateBy(Point2D center, double angle) => CombineWith(Rotation(center, angle));

        public void RotateBy(double angle) => RotateBy(new Point2D(0, 0), angle);

        /// <summary>Followed by the mirror at the straight line.</summary>
        public void MirrorAt(Straight2D line)
        {
            var length = System.Math.Sqrt(line.Direction.X * line.Direction.X + line.Direction.Y * line.Direction.Y);
            var ux = line.Direction.X / length;
            var uy = line.Direction.Y / length;
            var m = new AffineTransformation(2 * ux * ux - 1, 2 * ux * uy, 0, 2 * ux * uy, 2 * uy * uy - 1, 0);
            var toOrigin = Translation(-line.Point.X, -line.Point.Y);
            toOrigin.CombineWith(m);
            toOrigin.CombineWith(Translation(line.Point.X, line.Point.Y));
            CombineWith(toOrigin);
        }

        /// <summary>Becomes the inverse transformation.</summary>
        public void Reverse()
        {
            var det = a * e - b * d;
            var na = e / det; var nb = -b / det; var nd = -d / det; var ne = a / det;
            var nc = -(na * c + nb * f); var nf = -(nd * c + ne * f);
            a = na; b = nb; c = nc; d = nd; e = ne; f = nf;
        }

        /// <summary>The factor by which lengths grow.</summary>
        public double CalculateScale() => System.Math.Sqrt(System.Math.Abs(a * e - b * d));
    }
}
