// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.LineString: a line through its vertices.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{
    public class LineString : Geometry, IEnumerable<LinePoint>
    {
        /// <summary>The vertices as line points (a plain vertex is a linear one).</summary>
        public IEnumerator<LinePoint> GetEnumerator() => Points.Select(LinePoint.Of).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The first vertex; setting it replaces it (adds it to an empty line).</summary>
        public Point StartPoint
        {
            get => Points.FirstOrDefault();
            set
            {
                if (Points.Count == 0)
                {
                    Points.Add(value);
                }
                else
                {
                    Points[0] = value;
                }
            }
        }

        /// <summary>The last vertex; setting it replaces it (adds it to a line of one vertex or none).</summary>
        public Point EndPoint
        {
            get => Points.Count < 2 ? null : Points[Points.Count - 1];
            set
            {
                if (Points.Count < 2)
                {
                    Points.Add(value);
                }
                else
                {
                    Points[Points.Count - 1] = value;
                }
            }
        }

        public LineString(IEnumerable<Point> points)
        {
            Points = points.ToList();
        }

        /// <summary>An empty line, to which vertices are added.</summary>
        public LineString()
        {
            Points = new List<Point>();
        }

        public List<Point> Points { get; }

        public void Add(LinePoint point) => Points.Add(point);

        /// <summary>The vertex with its interpretation: a vertex added as a line point keeps its own;
        /// any other one (a plain vertex read from WKT) starts a straight segment.</summary>
        public LinePoint GetVertexAt(int index) =>
            Points[index] is LinePoint point && (point.Interpretation == Interpretations.ArcBegin || point.Interpretation == Interpretations.ArcNext
                || point.Interpretation == Interpretations.ArcEnd || point.Interpretation == Interpretations.StraightBegin)
                ? point : new LinePoint(Points[index], Interpretations.StraightBegin);

        /// <summary>
        /// Whether the line is well formed: two vertices at least, no two following vertices closer than
        /// the tolerance, each arc as begin, next and end vertex not on one line.
        /// </summary>
        public bool ValidateGeometry(double tolerance)
        {
            if (Count < 2)
            {
                return false;
            }
            for (var i = 1; i < Count; i++)
            {
                if (System.Math.Sqrt((Points[i].X - Points[i - 1].X) * (Points[i].X - Points[i - 1].X) + (Points[i].Y - Points[i - 1].Y) * (Points[i].Y - Points[i - 1].Y)) < tolerance)
                {
                    return false;
                }
            }
            for (var i = 0; i < Count; i++)
            {
                if (GetVertexAt(i).Interpretation != Interpretations.ArcBegin)
                {
                    continue;
                }
                if (i + 2 >= Count || GetVertexAt(i + 1).Interpretation != Interpretations.ArcNext)
                {
                    return false;
                }
                Point a = Points[i], b = Points[i + 1], c = Points[i + 2];
                if (System.Math.Abs((b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X)) < tolerance * tolerance)
                {
                    return false;
                }
            }
            return true;
        }

        public int Count => Points.Count;

        /// <summary>Whether a vertex is an arc's (start, middle, end or vertex).</summary>
        public bool HasArcs => this.Any(p => p.Interpretation == Interpretations.ArcStart || p.Interpretation == Interpretations.ArcMiddle || p.Interpretation == Interpretations.ArcEnd || p.Interpretation == Interpretations.ArcVertex);

        /// <summary>Replaces arcs by straight segments; the stand-in's lines (read from WKT) hold none, so nothing changes.</summary>
        public void LinearizeArcs2D(double tolerance)
        {
        }

        /// <summary>The point at that place; the first starts the line, each later one is reached by a
        /// straight line (the stand-in's WKT knows no arcs).</summary>
        public LinePoint this[int index] => new LinePoint(Points[index], index == 0 ? Interpretations.Null : Interpretations.LineTo);

        /// <summary>The point halfway along the line.</summary>
        public Point MidPoint
        {
            get
            {
                var half = Length / 2;
                for (var i = 1; i < Points.Count; i++)
                {
                    var a = Points[i - 1];
                    var b = Points[i];
                    var part = System.Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                    if (part >= half && part > 0)
                    {
                        return new Point(a.X + (b.X - a.X) * half / part, a.Y + (b.Y - a.Y) * half / part);
                    }
                    half -= part;
                }
                return Points.LastOrDefault();
            }
        }

        /// <summary>The sum of the lengths of its segments.</summary>
        public double Length => Points.Zip(Points.Skip(1), (a, b) => System.Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y))).Sum();

        public PlaneGeometry.Line2D ToLine2D() => new PlaneGeometry.Line2D(Points);

        /// <summary>The line in space (its vertices with their heights).</summary>
        public SpaceGeometry.Line3D ToLine3D() => new SpaceGeometry.Line3D(Points.Zip(Points.Skip(1), (a, b) =>
            (SpaceGeometry.LineSegment3D)new SpaceGeometry.StraightSegment3D(new SpaceGeometry.Point3D(a.X, a.Y, a.Z), new SpaceGeometry.Point3D(b.X, b.Y, b.Z))));

        /// <summary>Turns the line round.</summary>
        public void Reverse() => Points.Reverse();

        /// <summary>The line's straight pieces, from each vertex to the next.</summary>
        public IEnumerable<PlaneGeometry.LineSegment2D> ToLineSegments2D() =>
            Points.Zip(Points.Skip(1), (a, b) => new PlaneGeometry.LineSegment2D(new PlaneGeometry.Point2D(a.X, a.Y), new PlaneGeometry.Point2D(b.X, b.Y)));

        public override string ToWkt() => CurveWkt() ?? $"LINESTRING ({Coordinates(Points)})";

        /// <summary>A line holding arcs as COMPOUNDCURVE WKT (its straight parts and CIRCULARSTRINGs); null for a line without arcs.</summary>
        internal string CurveWkt()
        {
            if (!Points.Any(p => p is LinePoint point && point.Interpretation == Interpretations.ArcBegin))
            {
                return null;
            }
            var parts = new List<string>();
            var straight = new List<Point>();
            for (var i = 0; i < Count;)
            {
                if (GetVertexAt(i).Interpretation == Interpretations.ArcBegin && i + 2 < Count)
                {
                    straight.Add(Points[i]);
                    if (straight.Count > 1)
                    {
                        parts.Add($"({Coordinates(straight)})");
                    }
                    straight.Clear();
                    parts.Add($"CIRCULARSTRING ({Coordinates(Points.GetRange(i, 3))})");
                    // The arc's end vertex starts the next part.
                    i += 2;
                    if (i == Count - 1)
                    {
                        break;
                    }
                    continue;
                }
                straight.Add(Points[i++]);
            }
            if (straight.Count > 1)
            {
                parts.Add($"({Coordinates(straight)})");
            }
            return $"COMPOUNDCURVE ({string.Join(", ", parts)})";
        }
    }
}
