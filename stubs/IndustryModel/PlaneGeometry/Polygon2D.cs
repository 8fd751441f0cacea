// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.Polygon2D: a polygon on the plane
// (an outer ring and inner rings), computed with NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Graphic;
using Nts = NetTopologySuite.Geometries;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class Polygon2D
    {
        private static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        internal Polygon2D(Nts.Polygon polygon)
        {
            Nts = polygon;
        }

        public Polygon2D(Line2D outerRing)
            : this(Factory.CreatePolygon(outerRing.Points.Select(p => new Nts.Coordinate(p.X, p.Y)).ToArray()))
        {
            outerLine = outerRing;
        }

        /// <summary>The rings as given (with their arcs), for a polygon made of lines.</summary>
        private Line2D outerLine;

        private readonly List<Line2D> innerLines = new List<Line2D>();

        public void AddInnerRing(Line2D innerRing)
        {
            Nts = Factory.CreatePolygon(Nts.Shell, Nts.Holes.Concat(new[] { Factory.CreateLinearRing(innerRing.Points.Select(p => new Nts.Coordinate(p.X, p.Y)).ToArray()) }).ToArray());
            innerLines.Add(innerRing);
        }

        public Line2D GetInnerRing(int index) =>
            outerLine != null ? innerLines[index] : new Line2D(Nts.Holes[index].Coordinates.Select(c => new Point(c.X, c.Y)));

        /// <summary>The polygon of the ring of segments (each segment's start, then the last one's end).</summary>
        public Polygon2D(IList<LineSegment2D> outerRing)
            : this(Factory.CreatePolygon(outerRing.Select(s => new Nts.Coordinate(s.Start.X, s.Start.Y)).Concat(outerRing.Skip(outerRing.Count - 1).Select(s => new Nts.Coordinate(s.End.X, s.End.Y))).ToArray()))
        {
        }

        internal Nts.Polygon Nts { get; private set; }

        public Line2D OuterRing => outerLine ?? new Line2D(Nts.Shell.Coordinates.Select(c => new Point(c.X, c.Y)));

        public int InnerRingCount => Nts.NumInteriorRings;

        public void RemoveInnerRingAt(int index)
        {
            Nts = Factory.CreatePolygon(Nts.Shell, Nts.Holes.Where((h, i) => i != index).ToArray());
            if (index < innerLines.Count)
            {
                innerLines.RemoveAt(index);
            }
        }

        /// <summary>The area: positive when the outer ring runs counter-clockwise, negative when clockwise.</summary>
        public double CalculateArea()
        {
            var area = System.Math.Abs(Nts.Area);
            return NetTopologySuite.Algorithm.Orientation.IsCCW(Nts.Shell.CoordinateSequence) ? area : -area;
        }

        /// <summary>Whether this polygon lies within the ring (within the tolerance).</summary>
        public bool IsInPolygon(Line2D ring, Tolerance tolerance) =>
            new Polygon2D(ring).Nts.Buffer(tolerance.Distance).Covers(Nts);

        public BoundingBox<Polygon2D> CalculateBoundingBox()
        {
            var envelope = Nts.EnvelopeInternal;
            return new BoundingBox<Polygon2D>(envelope.MinX, envelope.MinY, envelope.MaxX, envelope.MaxY);
        }

        /// <summary>The polygon with the points dropped that lie within the tolerance of the line through their neighbours.</summary>
        public Polygon2D GetSimplified(Tolerance tolerance) =>
            new Polygon2D(NetTopologySuite.Simplify.DouglasPeuckerSimplifier.Simplify(Nts, tolerance.Distance) as Nts.Polygon ?? Nts);

        public Graphic.Polygon ToPolygon() => new Graphic.Polygon(Points(Nts.Shell), Nts.Holes.Select(Points));

        private static IEnumerable<Point> Points(Nts.LineString ring) => ring.Coordinates.Select(c => new Point(c.X, c.Y));

        /// <summary>The polygon (with its holes) as NetTopologySuite's; null when a ring is not closed or too short.</summary>
        internal static Nts.Polygon ToNts(Graphic.Polygon polygon)
        {
            Nts.LinearRing Ring(IEnumerable<Point> points)
            {
                var coordinates = points.Select(p => new Nts.Coordinate(p.X, p.Y)).ToArray();
                return coordinates.Length >= 4 && coordinates[0].Equals2D(coordinates[coordinates.Length - 1]) ? Factory.CreateLinearRing(coordinates) : null;
            }
            var shell = Ring(polygon.Points);
            var holes = Enumerable.Range(0, polygon.HolesCount).Select(i => Ring(polygon.GetHoleAt(i).Points)).ToArray();
            return shell == null || holes.Any(h => h == null) ? null : Factory.CreatePolygon(shell, holes);
        }
    }
}
