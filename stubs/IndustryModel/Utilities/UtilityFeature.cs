// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityFeature: one utility object,
// an attribute feature with one of its geometry features.
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityFeature
    {
        internal UtilityFeature(Feature attrFeature, Feature geomFeature)
        {
            AttrFeature = attrFeature;
            GeomFeature = geomFeature;
        }

        /// <summary>
        /// The utility objects of that geometry kind (points or lines) whose geometry touches this
        /// one's: the lines through a point, the points on a line.
        /// </summary>
        public UtilityFeature[] GetInteractingFeatures(FeatureClassType type)
        {
            var connection = AttrFeature.FeatureClass.Connection;
            bool points = type == FeatureClassType.Point;
            if (this is UtilityPoint point)
            {
                return points ? new UtilityFeature[0] : UtilityNetwork.Lines(connection).Where(l => UtilityNetwork.OnLine(l.Line, point.Point, l.GeomFeature)).ToArray();
            }
            if (this is UtilityLine line)
            {
                return points ? UtilityNetwork.Points(connection).Where(p => UtilityNetwork.OnLine(line.Line, p.Point, line.GeomFeature)).ToArray<UtilityFeature>()
                    : UtilityNetwork.Lines(connection).Where(l => l.GeomFeature.FID != GeomFeature.FID || l.GeomFeature.FeatureClass.Name != GeomFeature.FeatureClass.Name)
                        .Where(l => UtilityNetwork.OnLine(l.Line, line.Line.StartPoint, l.GeomFeature) || UtilityNetwork.OnLine(l.Line, line.Line.EndPoint, l.GeomFeature)).ToArray<UtilityFeature>();
            }
            return new UtilityFeature[0];
        }

        public Feature AttrFeature { get; }

        public Feature GeomFeature { get; }

        /// <summary>The utility object of the two features: a line or a point by its geometry.</summary>
        internal static UtilityFeature Of(Feature attrFeature, Feature geomFeature) =>
            geomFeature.Geometry is Graphic.LineString ? new UtilityLine(attrFeature, geomFeature)
            : geomFeature.Geometry is Graphic.Point ? new UtilityPoint(attrFeature, geomFeature)
            : new UtilityFeature(attrFeature, geomFeature);
    }
}
