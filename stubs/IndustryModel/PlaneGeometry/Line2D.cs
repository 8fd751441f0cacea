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
            Points = points.Select(p => new Point(p.X, p.Y)).ToList();
        }

        public List<Point> Points { get; }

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

        private static bool Same(Point a, Point b) => System.Math.Abs(a.X - b.X) < 1e-9 && System.Math.Abs(a.Y - b.Y) < 1e-9;
    }
}
