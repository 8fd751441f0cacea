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

        private static IEnumerable<UtilityFeature> All(TBConnection connection) =>
            connection.FeatureClasses.ToList()
                .Select(c => new { Class = c, Utility = UtilityFeatureClassFactory.GetInstance(c) })
                .Where(p => p.Utility != null && p.Utility.GeomFeatureClass == p.Class)
                .SelectMany(p => p.Utility.GetUtilityFeaturesFromGeomFeatures(p.Class.GetFeatures()));

        internal static IEnumerable<UtilityLine> Lines(TBConnection connection) => All(connection).OfType<UtilityLine>();

        internal static UtilityPoint PointAt(TBConnection connection, Graphic.Point point, Feature lineGeomFeature) =>
            All(connection).OfType<UtilityPoint>().FirstOrDefault(p => Near(p.Point, point, lineGeomFeature));
    }
}
