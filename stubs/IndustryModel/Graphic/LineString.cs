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

        public LineString(IEnumerable<Point> points)
        {
            Points = points.ToList();
        }

        public List<Point> Points { get; }

        public int Count => Points.Count;

        /// <summary>The point at that place; the first starts the line, each later one is reached by a
        /// straight line (the stand-in's WKT knows no arcs).</summary>
        public LinePoint this[int index] => new LinePoint(Points[index], index == 0 ? Interpretations.Null : Interpretations.LineTo);

        /// <summary>The sum of the lengths of its segments.</summary>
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

        public double Length => Points.Zip(Points.Skip(1), (a, b) => System.Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y))).Sum();

        public PlaneGeometry.Line2D ToLine2D() => new PlaneGeometry.Line2D(Points);

        public override string ToWkt() => $"LINESTRING ({Coordinates(Points)})";
    }
}
