// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.MultiPolygon: several polygons as one
// geometry.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{
    public class MultiPolygon : Geometry, IEnumerable<Polygon>
    {
        private readonly List<Polygon> polygons;

        public MultiPolygon(IEnumerable<Polygon> polygons)
        {
            this.polygons = polygons.ToList();
        }

        public IEnumerator<Polygon> GetEnumerator() => polygons.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToWkt() => $"MULTIPOLYGON ({string.Join(", ", polygons.Select(p => p.ToWkt().Substring("POLYGON ".Length)))})";
    }
}
