// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityLine: a utility object with a line
// geometry. Its exterior points are the utility points whose point geometry lies on the ends of the
// object's lines joined into one.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityLine : UtilityFeature
    {
        internal UtilityLine(Feature attrFeature, Feature geomFeature)
            : base(attrFeature, geomFeature)
        {
        }

        /// <summary>The line of the geometry feature.</summary>
        public LineString Line => GeomFeature.Geometry as LineString;

        /// <summary>
        /// The utility points at the start and the end of the attribute feature's lines (null where
        /// no point lies there).
        /// </summary>
        public static void GetExteriorPointsOfLine(Feature attrFeature, out UtilityPoint startPoint, out UtilityPoint endPoint)
        {
            startPoint = null;
            endPoint = null;
            var lines = UtilityFeatureClassFactory.GetInstance(attrFeature)?.GetUtilityFeatures(attrFeature)
                .Select(u => (u.GeomFeature.Geometry as LineString)?.ToLine2D()).Where(l => l != null).ToList();
            if (lines == null || lines.Count == 0)
            {
                return;
            }
            var points = lines[0].GetConcatenatedWith(lines.Skip(1), true).Points;
            startPoint = UtilityPoint.At(attrFeature.FeatureClass.Connection, points.First());
            endPoint = UtilityPoint.At(attrFeature.FeatureClass.Connection, points.Last());
        }
    }
}
