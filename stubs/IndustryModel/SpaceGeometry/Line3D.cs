// Stand-in for the Industry Model's Autodesk.Map.IM.SpaceGeometry.Line3D: a line in space, of joined
// segments.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.PlaneGeometry;

namespace Autodesk.Map.IM.SpaceGeometry
{
    public class Line3D : IEnumerable<LineSegment3D>
    {
        private readonly List<LineSegment3D> segments;

        public Line3D(IEnumerable<LineSegment3D> segments)
        {
            this.segments = segments.ToList();
        }

        public int Count => segments.Count;

        public LineSegment3D this[int index] => segments[index];

        /// <summary>The vertices: the start of each segment and the end of the last.</summary>
        public IEnumerable<Point3D> Points => segments.Count == 0 ? Enumerable.Empty<Point3D>() : segments.Select(s => s.Start).Concat(new[] { segments[segments.Count - 1].End });

        public double CalculateLength() => segments.Sum(s => s.CalculateLength());

        /// <summary>
        /// The line without its vertices closer than the tolerance to the vertex kept before them (the
        /// last vertex stays); null when no segment remains.
        /// </summary>
        public Line3D GetCleanedUp(Tolerance tolerance)
        {
            var points = Points.ToList();
            if (points.Count < 2)
            {
                return null;
            }
            var kept = new List<Point3D> { points[0] };
            for (var i = 1; i < points.Count; i++)
            {
                if (points[i].DistanceTo(kept[kept.Count - 1]) > tolerance.Distance)
                {
                    kept.Add(points[i]);
                }
                else if (i == points.Count - 1 && kept.Count > 1)
                {
                    kept[kept.Count - 1] = points[i];
                }
            }
            if (kept.Count < 2)
            {
                return null;
            }
            return new Line3D(kept.Zip(kept.Skip(1), (a, b) => (LineSegment3D)new StraightSegment3D(a, b)));
        }

        public IEnumerator<LineSegment3D> GetEnumerator() => segments.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
