// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityLine: a utility object whose
// geometry is a line; its end points are the point features of the utility (TB_UTILITY's point class)
// that lie on its first and last vertex (without a TB_UTILITY row: the utility points of the document
// there, within the class tolerance).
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

        /// <summary>The line geometry.</summary>
        public LineString Line => GeomFeature.Geometry as LineString;

        public UtilityPoint GetStartPoint() => PointAt(Line?.Points.FirstOrDefault());

        public UtilityPoint GetEndPoint() => PointAt(Line?.Points.LastOrDefault());

        /// <summary>The start point of the attribute feature's first line and the end point of its last line (null where none).</summary>
        public static void GetExteriorPointsOfLine(Feature attrFeature, out UtilityPoint startPoint, out UtilityPoint endPoint)
        {
            var lines = UtilityFeatureClassFactory.GetInstance(attrFeature)?.GetUtilityFeatures(attrFeature).OfType<UtilityLine>().ToList();
            startPoint = lines?.FirstOrDefault()?.GetStartPoint();
            endPoint = lines?.LastOrDefault()?.GetEndPoint();
        }

        /// <summary>The utility points at both ends (null where the end has none).</summary>
        public void GetExteriorPointsOfLine(ref UtilityPoint startPoint, ref UtilityPoint endPoint)
        {
            startPoint = GetStartPoint();
            endPoint = GetEndPoint();
        }

        public void GetStartEndPoints(out UtilityPoint startPoint, out UtilityPoint endPoint)
        {
            startPoint = GetStartPoint();
            endPoint = GetEndPoint();
        }

        /// <summary>The line pieces among the utility features, chained end to start in their order along the line.</summary>
        public static UtilityLine[] OrderLinesGeometrically(System.Collections.Generic.IEnumerable<UtilityFeature> utilityFeatures)
        {
            var first = utilityFeatures.OfType<UtilityLine>().FirstOrDefault(l => l.Line != null);
            return first == null ? new UtilityLine[0] : first.GetSoftSplitUtilityLine().UtilityLines;
        }

        /// <summary>The whole utility object: all line pieces of the attribute feature, in their order along the line.</summary>
        public SoftSplitUtilityLine GetSoftSplitUtilityLine() => new SoftSplitUtilityLine(this);

        private UtilityPoint PointAt(Point vertex)
        {
            var lineClass = GeomFeature.FeatureClass;
            var pointClass = lineClass.Connection.Utilities.FirstOrDefault(u => u.LineFeatureClass?.Name == lineClass.Name)?.PointFeatureClass;
            if (pointClass == null)
            {
                return vertex == null ? null : UtilityNetwork.PointAt(lineClass.Connection, vertex, GeomFeature);
            }
            var geomFeature = vertex == null ? null : pointClass?.GetFeatures().FirstOrDefault(f => f.Geometry is Point point && point.X == vertex.X && point.Y == vertex.Y);
            if (geomFeature == null)
            {
                return null;
            }
            // A point class shared by several attribute classes names the feature's class by F_CLASS_ID_ATTR.
            var classId = geomFeature.Attributes["F_CLASS_ID_ATTR"];
            var fidAttr = geomFeature.Attributes["FID_ATTR"];
            if (classId != null && !classId.IsDBNull && fidAttr != null && !fidAttr.IsDBNull
                && lineClass.Connection.FeatureClasses.FirstOrDefault(c => c.ID == classId.ValueLong)?.GetFeature(fidAttr.ValueLong) is Feature attrFeature)
            {
                return new UtilityPoint(attrFeature, geomFeature);
            }
            return UtilityFeatureClassFactory.GetInstance(geomFeature)?.GetUtilityFeaturesFromGeomFeatures(new FeatureList(geomFeature)).OfType<UtilityPoint>().FirstOrDefault()
                ?? new UtilityPoint(null, geomFeature);
        }
    }
}
