// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Geometry: a geometry of a feature. The
// stand-in documents keep geometries in the GEOM column as WKT text (POINT, LINESTRING, POLYGON, MULTIPOLYGON;
// COMPOUNDCURVE and CURVEPOLYGON for lines and areas with arcs).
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

        /// <summary>Replaces arcs by straight segments; the stand-in's geometries (read from WKT) hold none, so nothing changes.</summary>
        public void LinearizeArcs2D(double tolerance)
        {
        }

        /// <summary>The smallest box around the geometry's vertices.</summary>
        public Geometries.BoundingBox Bounds
        {
            get
            {
                var points = this is LineString line ? line.Points : this is Point point ? new System.Collections.Generic.List<Point> { point } : new System.Collections.Generic.List<Point>();
                return points.Count == 0 ? new Geometries.BoundingBox()
                    : new Geometries.BoundingBox(System.Linq.Enumerable.Min(points, p => p.X), System.Linq.Enumerable.Min(points, p => p.Y), System.Linq.Enumerable.Max(points, p => p.X), System.Linq.Enumerable.Max(points, p => p.Y));
            }
        }

        /// <summary>A test whether another geometry is this one in 2D: the same kind, the same vertices in the same order, each within the tolerance.</summary>
        public Predicate<Geometry> Equals2DPredicate(double tolerance)
        {
            var wkt = ToWkt();
            var kind = Regex.Match(wkt, @"^\s*([A-Za-z]+)").Groups[1].Value.ToUpperInvariant();
            var points = PointsOf(wkt);
            return other =>
            {
                var otherWkt = other?.ToWkt();
                if (otherWkt == null || Regex.Match(otherWkt, @"^\s*([A-Za-z]+)").Groups[1].Value.ToUpperInvariant() != kind)
                {
                    return false;
                }
                var otherPoints = PointsOf(otherWkt);
                return otherPoints.Count == points.Count
                    && points.Zip(otherPoints, (p, q) => System.Math.Abs(p.X - q.X) <= tolerance && System.Math.Abs(p.Y - q.Y) <= tolerance).All(b => b);
            };
        }

        /// <summary>The column's name where the geometry stands for a class's geometry column (Attributes.Geometry), else null.</summary>
        public virtual string Name => null;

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
            var points = PointsOf(wkt);
            switch (kind)
            {
                case "POINT":
                    return points.Count == 1 ? points[0] : null;
                case "LINESTRING":
                    return new LineString(points);
                case "POLYGON":
                    return PolygonOf(wkt);
                case "COMPOUNDCURVE":
                    return new LineString(CurvePointsOf(wkt.Substring(wkt.IndexOf('(') + 1)));
                case "CURVEPOLYGON":
                    var rings = Regex.Matches(wkt.Substring(wkt.IndexOf('(') + 1), @"COMPOUNDCURVE\s*\((?:[^()]|\([^()]*\))*\)|\([^()]*\)", RegexOptions.IgnoreCase)
                        .Cast<Match>().Select(r => r.Value.StartsWith("(") ? PointsOf(r.Value) : CurvePointsOf(r.Value.Substring(r.Value.IndexOf('(') + 1))).ToList();
                    return rings.Count == 0 ? null : new Polygon(rings[0], rings.Skip(1));
                case "MULTIPOLYGON":
                    return new MultiPolygon(Regex.Matches(wkt, @"\((\s*\([^()]*\)\s*,?)+\s*\)").Cast<Match>().Select(m => PolygonOf(m.Value)).Where(p => p != null));
                default:
                    return null;
            }
        }

        /// <summary>The polygon of the rings in the text: the first is the outline, the others its holes.</summary>
        private static Polygon PolygonOf(string text)
        {
            var rings = Regex.Matches(text, @"\(([^()]*)\)").Cast<Match>().Select(r => PointsOf(r.Groups[1].Value)).Where(r => r.Count > 0).ToList();
            return rings.Count == 0 ? null : new Polygon(rings[0], rings.Skip(1));
        }

        /// <summary>The vertices of the parts of a curve: straight "(...)" parts and CIRCULARSTRING (start, middle, end) arcs, each part starting where the last ended.</summary>
        private static List<Point> CurvePointsOf(string text)
        {
            var points = new List<Point>();
            foreach (Match part in Regex.Matches(text, @"(CIRCULARSTRING\s*)?\(([^()]*)\)", RegexOptions.IgnoreCase))
            {
                var arc = part.Groups[1].Success;
                var vertices = PointsOf(part.Groups[2].Value);
                for (var i = 0; i < vertices.Count; i++)
                {
                    var interpretation = !arc ? Interpretations.StraightBegin : i == 0 ? Interpretations.ArcBegin : i % 2 == 1 ? Interpretations.ArcNext : Interpretations.ArcEnd;
                    if (i == 0 && points.Count > 0)
                    {
                        // The part starts at the last vertex: that vertex now begins the part.
                        if (arc)
                        {
                            ((LinePoint)points[points.Count - 1]).Interpretation = Interpretations.ArcBegin;
                        }
                        continue;
                    }
                    points.Add(new LinePoint(vertices[i], interpretation));
                }
            }
            return points;
        }

        private static List<Point> PointsOf(string text) =>
            Regex.Matches(text, @"(-?[\d.]+(?:[eE][-+]?\d+)?)\s+(-?[\d.]+(?:[eE][-+]?\d+)?)").Cast<Match>()
                .Select(m => new Point(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();

        internal static string Coordinates(IEnumerable<Point> points) =>
            string.Join(", ", points.Select(p => string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.X, p.Y)));
    }
}
