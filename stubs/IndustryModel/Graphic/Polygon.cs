// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Polygon: an area bounded by one ring.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{
    public class Polygon : Geometry
    {
        public Polygon(IEnumerable<Point> ring)
        {
            Ring = ring.ToList();
        }

        public List<Point> Ring { get; }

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

        public override string ToWkt() => $"POLYGON (({Coordinates(Ring)}))";
    }
}
