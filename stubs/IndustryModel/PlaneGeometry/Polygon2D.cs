// Stand-in for the Industry Model's Polygon2D: a plane polygon of rings of segments.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.PlaneGeometry
{

    public class Polygon2D
    {
        public Polygon2D(IList<LineSegment2D> outerRing)
        {
            OuterRing = outerRing;
        }

        public IList<LineSegment2D> OuterRing { get; }

        public BoundingBox<Polygon2D> CalculateBoundingBox()
        {
            var points = OuterRing.SelectMany(s => new[] { s.Start, s.End }).ToList();
            return new BoundingBox<Polygon2D>(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
        }
    }
}
