// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityLine: a utility object whose
// geometry is a line; its exterior points are the utility points at the line's ends.
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityLine : UtilityFeature
    {
        internal UtilityLine(Feature attrFeature, Feature geomFeature) : base(attrFeature, geomFeature)
        {
        }

        public Graphic.LineString Line => GeomFeature.Geometry as Graphic.LineString;

        /// <summary>The utility point at the line's start, or null.</summary>
        public UtilityPoint GetStartPoint() => Line == null ? null : UtilityNetwork.PointAt(AttrFeature.FeatureClass.Connection, Line.StartPoint, GeomFeature);

        /// <summary>The utility point at the line's end, or null.</summary>
        public UtilityPoint GetEndPoint() => Line == null ? null : UtilityNetwork.PointAt(AttrFeature.FeatureClass.Connection, Line.EndPoint, GeomFeature);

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
    }
}
