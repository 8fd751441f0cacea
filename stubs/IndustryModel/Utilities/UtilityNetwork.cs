// Part of the Industry Model stand-in (no type of the real API): finds the utility points and lines
// of a document by their geometries, which is how the stand-in connects a network's nodes and lines.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    internal static class UtilityNetwork
    {
        internal static bool Near(Graphic.Point a, Graphic.Point b, Feature geomFeature) =>
            a != null && b != null && System.Math.Abs(a.X - b.X) <= geomFeature.FeatureClass.Tolerance && System.Math.Abs(a.Y - b.Y) <= geomFeature.FeatureClass.Tolerance;

        /// <summary>The utility features of every geometry class; a class shared by several attribute classes
        /// (F_CLASS_ID_ATTR) pairs each geometry with the attribute class it names.</summary>
        private static IEnumerable<UtilityFeature> All(TBConnection connection) =>
            connection.FeatureClasses.ToList().Select(c => new { Class = c, Utility = UtilityFeatureClassFactory.GetInstance(c) }).SelectMany(p =>
                p.Class.Columns.Contains("F_CLASS_ID_ATTR", System.StringComparer.OrdinalIgnoreCase)
                ? p.Class.GetFeatures().SelectMany(g => (g.Attributes["F_CLASS_ID_ATTR"].IsDBNull ? p.Utility : UtilityFeatureClassFactory.GetInstance(g)) is UtilityFeatureClass u
                    && u.GeomFeatureClass == p.Class ? u.GetUtilityFeaturesFromGeomFeatures(new FeatureList(g)) : new UtilityFeature[0])
                : p.Utility != null && p.Utility.GeomFeatureClass == p.Class ? p.Utility.GetUtilityFeaturesFromGeomFeatures(p.Class.GetFeatures()) : new UtilityFeature[0]);

        internal static IEnumerable<UtilityLine> Lines(TBConnection connection) => All(connection).OfType<UtilityLine>();

        internal static IEnumerable<UtilityPoint> Points(TBConnection connection) => All(connection).OfType<UtilityPoint>();

        /// <summary>Whether the point lies on the line (within the tolerance of the line's class).</summary>
        internal static bool OnLine(Graphic.LineString line, Graphic.Point p, Feature lineGeomFeature)
        {
            double tolerance = lineGeomFeature.FeatureClass.Tolerance;
            return line != null && p != null && line.Points.Zip(line.Points.Skip(1), (a, b) => (a, b)).Any(s =>
            {
                double dx = s.b.X - s.a.X, dy = s.b.Y - s.a.Y, length2 = dx * dx + dy * dy;
                double t = length2 == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((p.X - s.a.X) * dx + (p.Y - s.a.Y) * dy) / length2));
                double ex = s.a.X + t * dx - p.X, ey = s.a.Y + t * dy - p.Y;
                return System.Math.Sqrt(ex * ex + ey * ey) <= tolerance;
            });
        }

        internal static UtilityPoint PointAt(TBConnection connection, Graphic.Point point, Feature lineGeomFeature) =>
            All(connection).OfType<UtilityPoint>().FirstOrDefault(p => Near(p.Point, point, lineGeomFeature));
    }
}
