// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.MultiPolygon: several polygons as one
// geometry.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{
    public class MultiPolygon : Geometry, IEnumerable<Polygon>
    {
        private readonly List<Polygon> polygons = new List<Polygon>();

        public MultiPolygon()
        {
        }

        public MultiPolygon(IEnumerable<Polygon> polygons)
        {
            this.polygons.AddRange(polygons);
        }

        public int Count => polygons.Count;

        public Polygon this[int index] => polygons[index];

        public void Add(Polygon polygon) => polygons.Add(polygon);

        public override string ToWkt() => $"MULTIPOLYGON ({string.Join(", ", polygons.Select(p => p.ToWkt().Substring("POLYGON ".Length)))})";

        public IEnumerator<Polygon> GetEnumerator() => polygons.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
