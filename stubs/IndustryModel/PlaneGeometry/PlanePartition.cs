// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.PlanePartition: polygons on the
// plane by key, from which the areas of key sets are computed (with NetTopologySuite).
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class PlanePartition<T>
    {
        private readonly List<KeyValuePair<T, Polygon2D>> polygons = new List<KeyValuePair<T, Polygon2D>>();
        private readonly IEqualityComparer<T> comparer;

        public PlanePartition()
            : this(EqualityComparer<T>.Default)
        {
        }

        public PlanePartition(IEqualityComparer<T> comparer)
        {
            this.comparer = comparer;
        }

        /// <summary>The number of polygons kept.</summary>
        public int FragmentCount => polygons.Count;

        public void AddPolygon(T key, Polygon2D polygon) => polygons.Add(new KeyValuePair<T, Polygon2D>(key, polygon));

        public PlanePartition<T> Clone()
        {
            var clone = new PlanePartition<T>(comparer);
            clone.polygons.AddRange(polygons);
            return clone;
        }

        /// <summary>Merges the polygons of the key sets (each key keeps the union of its polygons).</summary>
        public void CleanUp(ICollection<T>[] keySets, object progress, bool allowAllSegments)
        {
            var merged = polygons.GroupBy(p => p.Key, comparer)
                .SelectMany(g => Polygons(UnaryUnionOp.Union(g.Select(p => (Geometry)p.Value.Nts).ToList())).Select(p => new KeyValuePair<T, Polygon2D>(g.Key, p)))
                .ToList();
            polygons.Clear();
            polygons.AddRange(merged);
        }

        /// <summary>The area covered by any of the keys, as separate polygons.</summary>
        public Polygon2D[] CalculateUnionAreas(ICollection<T> keys) => Polygons(Union(keys)).ToArray();

        /// <summary>The area that each of the key groups covers (with any of its keys), as separate polygons.</summary>
        public Polygon2D[] CalculateAreasForKeys(T[][] keyGroups)
        {
            var area = keyGroups.Select(Union).Aggregate((a, b) => a == null || b == null ? null : a.Intersection(b));
            return Polygons(area).Where(p => p.Nts.Area > 0).ToArray();
        }

        private Geometry Union(ICollection<T> keys)
        {
            var parts = polygons.Where(p => keys.Contains(p.Key, comparer)).Select(p => (Geometry)p.Value.Nts).ToList();
            return parts.Count == 0 ? null : UnaryUnionOp.Union(parts);
        }

        private static IEnumerable<Polygon2D> Polygons(Geometry geometry)
        {
            if (geometry == null)
                yield break;
            for (var i = 0; i < geometry.NumGeometries; i++)
            {
                if (geometry.GetGeometryN(i) is Polygon polygon && !polygon.IsEmpty)
                    yield return new Polygon2D(polygon);
            }
        }
    }
}
