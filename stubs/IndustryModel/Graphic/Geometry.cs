// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Geometry: a geometry of a feature. The
// stand-in documents keep geometries in the GEOM column as WKT text (POINT, LINESTRING, POLYGON, MULTIPOLYGON).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Map.IM.Graphic
{
    public abstract class Geometry
    {
        /// <summary>The geometry as WKT text.</summary>
        public abstract string ToWkt();

        /// <summary>The geometry as an SQL literal of the geometry column (the stand-in keeps WKT text).</summary>
        public string GetSqlLiteral(Geometry geometry) => "'" + geometry.ToWkt() + "'";

        public override string ToString() => ToWkt();

        /// <summary>The geometry of WKT text; null for null or empty text or a kind the stand-in does not know.</summary>
        public static Geometry FromWkt(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt))
            {
                return null;
            }
            var kind = Regex.Match(wkt, @"^\s*([A-Za-z]+)").Groups[1].Value.ToUpperInvariant();
            var points = Points(wkt);
            switch (kind)
            {
                case "POINT":
                    return points.Count == 1 ? points[0] : null;
                case "LINESTRING":
                    return new LineString(points);
                case "POLYGON":
                    return Rings(wkt);
                case "MULTIPOLYGON":
                    return new MultiPolygon(Regex.Split(wkt, @"\)\s*\)\s*,").Select(Rings));
                default:
                    return null;
            }
        }

        /// <summary>A polygon of WKT rings "(x y, ...), (x y, ...)": the first is the outer ring, the others its holes.</summary>
        private static Polygon Rings(string wkt)
        {
            var rings = Regex.Split(wkt, @"\)\s*,").Select(r => new Polygon(Points(r))).ToList();
            rings[0].Holes.AddRange(rings.Skip(1));
            return rings[0];
        }

        private static List<Point> Points(string wkt) =>
            Regex.Matches(wkt, @"(-?[\d.]+(?:[eE][-+]?\d+)?)\s+(-?[\d.]+(?:[eE][-+]?\d+)?)").Cast<Match>()
                .Select(m => new Point(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();

        internal static string Coordinates(IEnumerable<Point> points) =>
            string.Join(", ", points.Select(p => string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.X, p.Y)));
    }
}
