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

        public override string ToWkt() => $"POLYGON (({Coordinates(Ring)}))";
    }
}
