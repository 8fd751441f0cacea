// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Polygon: an area bounded by a closed line
// (the polygon is that line) with holes inside.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{
    public class Polygon : LineString
    {
        public Polygon(IEnumerable<Point> ring)
            : base(ring)
        {
        }

        public Polygon(IEnumerable<Point> ring, IEnumerable<IEnumerable<Point>> holes)
            : base(ring)
        {
            Holes.AddRange(holes.Select(h => new Polygon(h)));
        }

        public List<Point> Ring => Points;

        /// <summary>Whether the outer ring runs clockwise (its signed area is negative).</summary>
        public bool IsClockwise => Enumerable.Range(0, System.Math.Max(Ring.Count - 1, 0)).Sum(i => Ring[i].X * Ring[i + 1].Y - Ring[i + 1].X * Ring[i].Y) < 0;

        /// <summary>Turns the outer ring's direction.</summary>
        public void Reverse() => Ring.Reverse();

        /// <summary>The inner rings.</summary>
        public List<Polygon> Holes { get; } = new List<Polygon>();

        public int HolesCount => Holes.Count;

        public Polygon GetHoleAt(int index) => Holes[index];

        public void ClearHoles() => Holes.Clear();

        /// <summary>Adds the hole without checking it.</summary>
        public void AddHoleUnsafe(Polygon hole) => Holes.Add(hole);

        /// <summary>Throws when a ring is not a closed, well formed line (holes are not checked against the outline).</summary>
        public void TestIntegrity()
        {
            foreach (var ring in new[] { this }.Concat(Holes))
            {
                if (!ring.IsClosed || ring.Count < 4 || !ring.ValidateGeometry(0))
                {
                    throw new Exceptions.InvalidGeometryException("The polygon's ring is not closed or not well formed.");
                }
            }
        }

        /// <summary>Whether every vertex of the ring lies inside the outline or within the tolerance of it.</summary>
        public bool IsInOuterRing(Polygon ring, double tolerance) =>
            ring.Points.All(p => Contains(p) || Ring.Zip(Ring.Skip(1), (a, b) => DistanceToSegment(p, a, b)).Min() <= tolerance);

        private static double DistanceToSegment(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, length = dx * dx + dy * dy;
            var t = length == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length));
            return System.Math.Sqrt((p.X - a.X - t * dx) * (p.X - a.X - t * dx) + (p.Y - a.Y - t * dy) * (p.Y - a.Y - t * dy));
        }

        /// <summary>True when the ring is closed, has three corners and no part of it crosses another
        /// closer than the tolerance allows.</summary>
        public bool IsValid(double tolerance) => PlaneGeometry.Polygon2D.ToNts(this) is NetTopologySuite.Geometries.Polygon p && p.IsValid && p.Area > tolerance * tolerance;

        /// <summary>The polygon on the plane; a ring that is not closed or has fewer than four points is invalid.</summary>
        public PlaneGeometry.Polygon2D ToPolygon2D() => new PlaneGeometry.Polygon2D(PlaneGeometry.Polygon2D.ToNts(this)
            ?? throw new Exceptions.InvalidGeometryException("The polygon's ring is not closed."));

        /// <summary>The surface in space (its ring with the heights).</summary>
        public SpaceGeometry.Polygon3D ToPolygon3D() => new SpaceGeometry.Polygon3D(ToLine3D());

        /// <summary>Whether the point lies inside the ring (even-odd rule).</summary>
        public bool Contains(Point point)
        {
            var inside = false;
            for (int i = 0, j = Ring.Count - 1; i < Ring.Count; j = i++)
            {
                if ((Ring[i].Y > point.Y) != (Ring[j].Y > point.Y)
                    && point.X < (Ring[j].X - Ring[i].X) * (point.Y - Ring[i].Y) / (Ring[j].Y - Ring[i].Y) + Ring[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        public Point StartPoint => Ring.FirstOrDefault();

        public Point EndPoint => Ring.LastOrDefault();

        /// <summary>Whether the ring ends where it starts.</summary>
        public bool IsClosed => Ring.Count > 2 && StartPoint.X == EndPoint.X && StartPoint.Y == EndPoint.Y && StartPoint.Z == EndPoint.Z;

        public override string ToWkt() => new[] { this }.Concat(Holes).Any(r => r.CurveWkt() != null)
            ? "CURVEPOLYGON (" + string.Join(", ", new[] { this }.Concat(Holes).Select(r => r.CurveWkt() ?? $"({Coordinates(r.Points)})")) + ")"
            : "POLYGON (" + string.Join(", ", new[] { Points }.Concat(Holes.Select(h => h.Points)).Select(r => $"({Coordinates(r)})")) + ")";
    }
}
