// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.Line2D: a plane polyline that can
// be joined with others.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class Line2D
    {
        public Line2D(IEnumerable<Point> points)
        {
            // An arc's vertices keep their interpretation (start, middle).
            Points = points.Select(p => p is LinePoint arc && (arc.Interpretation == Interpretations.ArcBegin || arc.Interpretation == Interpretations.ArcNext)
                ? new LinePoint(p.X, p.Y, arc.Interpretation) : new Point(p.X, p.Y)).ToList();
        }

        public List<Point> Points { get; }

        /// <summary>The line of joined segments (an arc's start begins an arc through its middle).</summary>
        public Line2D(IEnumerable<LineSegment2D> segments)
        {
            Points = new List<Point>();
            foreach (var segment in segments)
            {
                if (Points.Count == 0)
                {
                    Points.Add(new Point(segment.Start.X, segment.Start.Y));
                }
                if (segment is ArcSegment2D arc)
                {
                    Points[Points.Count - 1] = new LinePoint(arc.Start.X, arc.Start.Y, Interpretations.ArcBegin);
                    Points.Add(new LinePoint(arc.Middle.X, arc.Middle.Y, Interpretations.ArcNext));
                }
                Points.Add(new Point(segment.End.X, segment.End.Y));
            }
        }

        /// <summary>
        /// The line without its vertices closer than the tolerance to the vertex kept before them (an
        /// arc stays whole, the last vertex stays); null when no segment remains.
        /// </summary>
        public Line2D GetCleanedUp(Tolerance tolerance)
        {
            var kept = new List<LineSegment2D>();
            foreach (var segment in Segments())
            {
                var start = kept.Count == 0 ? segment.Start : kept[kept.Count - 1].End;
                if (segment is ArcSegment2D arc)
                {
                    kept.Add(new ArcSegment2D(start, arc.Middle, arc.End));
                }
                else if (start.DistanceTo(segment.End) > tolerance.Distance)
                {
                    kept.Add(new LineSegment2D(start, segment.End));
                }
                else if (kept.Count > 0 && !(kept[kept.Count - 1] is ArcSegment2D))
                {
                    var last = kept[kept.Count - 1];
                    kept[kept.Count - 1] = new LineSegment2D(last.Start, segment.End);
                }
            }
            return kept.Count == 0 ? null : new Line2D(kept);
        }

        /// <summary>The number of segments (an arc's three vertices make one).</summary>
        public int Count => Segments().Count;

        /// <summary>The segment at that place: an arc from a vertex that begins one, else straight.</summary>
        public LineSegment2D this[int index] => Segments()[index];

        private List<LineSegment2D> Segments()
        {
            var segments = new List<LineSegment2D>();
            for (var i = 0; i + 1 < Points.Count; i++)
            {
                if (IsArcBegin(i) && i + 2 < Points.Count)
                {
                    segments.Add(new ArcSegment2D(Points[i].ToPoint2D(), Points[i + 1].ToPoint2D(), Points[i + 2].ToPoint2D()));
                    i++;
                }
                else
                {
                    segments.Add(new LineSegment2D(Points[i].ToPoint2D(), Points[i + 1].ToPoint2D()));
                }
            }
            return segments;
        }

        private bool IsArcBegin(int index) => Points[index] is LinePoint point && point.Interpretation == Interpretations.ArcBegin;

        /// <summary>This line with the other appended: where the other starts within the tolerance of this line's end, the two ends are one vertex (the other's).</summary>
        public Line2D GetAppended(Line2D other, Tolerance tolerance)
        {
            var points = new List<Point>(Points);
            if (points.Count > 0 && other.Points.Count > 0 && points[points.Count - 1].ToPoint2D().DistanceTo(other.Points[0].ToPoint2D()) <= tolerance.Distance)
            {
                points.RemoveAt(points.Count - 1);
            }
            points.AddRange(other.Points);
            return new Line2D(points);
        }

        /// <summary>
        /// This line joined with the others, each appended at the end it meets (turned round where
        /// needed, with reverse allowed); a line meeting neither end is appended as it is.
        /// </summary>
        public Line2D GetConcatenatedWith(IEnumerable<Line2D> others, bool reverseIfNeeded)
        {
            var points = new List<Point>(Points);
            foreach (var other in others)
            {
                var next = other.Points;
                if (reverseIfNeeded && next.Count > 0 && points.Count > 0 && Same(next[next.Count - 1], points[points.Count - 1]))
                {
                    next = Enumerable.Reverse(next).ToList();
                }
                points.AddRange(next.Count > 0 && points.Count > 0 && Same(next[0], points[points.Count - 1]) ? next.Skip(1) : next);
            }
            return new Line2D(points);
        }

        public Geometry BuildGeometry() => new LineString(Points);

        public double CalculateLength() => Segments().Sum(s => s.CalculateLength());

        /// <summary>The area the line encloses, closed from its end to its start (its vertices; an arc by its chords).</summary>
        public double CalculateLoopArea()
        {
            if (Points.Count < 3)
            {
                throw new InvalidGeometryException("The line encloses no area.");
            }
            return System.Math.Abs(SignedArea(Points));
        }

        /// <summary>The shoelace area of the ring: positive counter-clockwise.</summary>
        internal static double SignedArea(IList<Point> ring) =>
            Enumerable.Range(0, ring.Count).Sum(i => ring[i].X * ring[(i + 1) % ring.Count].Y - ring[(i + 1) % ring.Count].X * ring[i].Y) / 2;

        /// <summary>The points where this line crosses or touches the other (each once).</summary>
        public IEnumerable<LineSegmentInteraction> FindInteractions(Line2D other, Tolerance tolerance)
        {
            var found = new List<LineSegmentInteraction>();
            for (int i = 1; i < Points.Count; i++)
            {
                for (int j = 1; j < other.Points.Count; j++)
                {
                    var p = Points[i - 1]; var r = new Point(Points[i].X - p.X, Points[i].Y - p.Y);
                    var q = other.Points[j - 1]; var s = new Point(other.Points[j].X - q.X, other.Points[j].Y - q.Y);
                    double denominator = r.X * s.Y - r.Y * s.X;
                    if (System.Math.Abs(denominator) < 1e-12)
                    {
                        continue;
                    }
                    double t = ((q.X - p.X) * s.Y - (q.Y - p.Y) * s.X) / denominator;
                    double u = ((q.X - p.X) * r.Y - (q.Y - p.Y) * r.X) / denominator;
                    if (t < -1e-9 || t > 1 + 1e-9 || u < -1e-9 || u > 1 + 1e-9)
                    {
                        continue;
                    }
                    var location = new Point2D(p.X + t * r.X, p.Y + t * r.Y);
                    if (!found.Any(f => System.Math.Abs(f.Location.X - location.X) <= tolerance.Distance && System.Math.Abs(f.Location.Y - location.Y) <= tolerance.Distance))
                    {
                        found.Add(new LineSegmentInteraction(location));
                    }
                }
            }
            return found;
        }

        /// <summary>The distance along the line from its start to the point (the nearest place on the line).</summary>
        public double AbscissaOf(Point2D point, Tolerance tolerance)
        {
            double along = 0, best = double.MaxValue, bestAlong = 0;
            for (int i = 1; i < Points.Count; i++)
            {
                var a = Points[i - 1]; var b = Points[i];
                double dx = b.X - a.X, dy = b.Y - a.Y, length = System.Math.Sqrt(dx * dx + dy * dy);
                double t = length == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / (length * length)));
                double ex = a.X + t * dx - point.X, ey = a.Y + t * dy - point.Y, distance = System.Math.Sqrt(ex * ex + ey * ey);
                if (distance < best)
                {
                    best = distance;
                    bestAlong = along + t * length;
                }
                along += length;
            }
            return bestAlong;
        }

        /// <summary>The line's direction at that distance along it (of the segment there).</summary>
        public VectorOnPlane2D VectorAt(double abscissa)
        {
            double along = 0;
            for (int i = 1; i < Points.Count; i++)
            {
                var a = Points[i - 1]; var b = Points[i];
                double dx = b.X - a.X, dy = b.Y - a.Y, length = System.Math.Sqrt(dx * dx + dy * dy);
                if (length > 0 && (abscissa <= along + length || i == Points.Count - 1))
                {
                    return new VectorOnPlane2D(new Point2D(a.X + dx * (abscissa - along) / length, a.Y + dy * (abscissa - along) / length), System.Math.Atan2(dy, dx));
                }
                along += length;
            }
            throw new InvalidGeometryException("The line has no length.");
        }

        /// <summary>The line turned round.</summary>
        public Line2D GetReversed()
        {
            // Each arc now begins at its former end vertex.
            var arcEnds = new HashSet<int>(Enumerable.Range(0, Points.Count).Where(i => IsArcBegin(i) && i + 2 < Points.Count).Select(i => i + 2));
            return new Line2D(Enumerable.Range(0, Points.Count).Reverse().Select(i =>
                arcEnds.Contains(i) ? new LinePoint(Points[i].X, Points[i].Y, Interpretations.ArcBegin)
                : arcEnds.Contains(i + 1) ? new LinePoint(Points[i].X, Points[i].Y, Interpretations.ArcNext)
                : new Point(Points[i].X, Points[i].Y)));
        }

        /// <summary>
        /// The parallel line at that distance (positive to the left of the direction of the line,
        /// negative to the right), its vertices where the moved segments meet; null for a line of
        /// no length.
        /// </summary>
        public Line2D GetOffsetLine(double offset)
        {
            var points = Points.Where((p, i) => i == 0 || !Same(p, Points[i - 1])).ToList();
            if (points.Count < 2)
            {
                return null;
            }
            var segments = points.Zip(points.Skip(1), (a, b) =>
            {
                var length = System.Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                var nx = -(b.Y - a.Y) / length * offset;
                var ny = (b.X - a.X) / length * offset;
                return new[] { new Point(a.X + nx, a.Y + ny), new Point(b.X + nx, b.Y + ny) };
            }).ToList();
            var result = new List<Point> { segments[0][0] };
            for (var i = 1; i < segments.Count; i++)
            {
                result.Add(Meet(segments[i - 1], segments[i]) ?? segments[i][0]);
            }
            result.Add(segments[segments.Count - 1][1]);
            return new Line2D(result);
        }

        /// <summary>Where the two lines (through the segments) meet; null when they are parallel.</summary>
        private static Point Meet(Point[] s, Point[] t)
        {
            double dx1 = s[1].X - s[0].X, dy1 = s[1].Y - s[0].Y, dx2 = t[1].X - t[0].X, dy2 = t[1].Y - t[0].Y;
            var d = dx1 * dy2 - dy1 * dx2;
            if (System.Math.Abs(d) < 1e-12)
            {
                return null;
            }
            var u = ((t[0].X - s[0].X) * dy2 - (t[0].Y - s[0].Y) * dx2) / d;
            return new Point(s[0].X + u * dx1, s[0].Y + u * dy1);
        }

        private static bool Same(Point a, Point b) => System.Math.Abs(a.X - b.X) < 1e-9 && System.Math.Abs(a.Y - b.Y) < 1e-9;
    }
}
