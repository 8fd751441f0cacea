// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityPoint: a utility object whose
// geometry is a point (a node of the utility's lines).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityPoint : UtilityFeature
    {
        internal UtilityPoint(Feature attrFeature, Feature geomFeature)
            : base(attrFeature, geomFeature)
        {
        }

        public Graphic.Point Point => GeomFeature.Geometry as Graphic.Point;

        /// <summary>The utility lines that start at the point and those that end there.</summary>
        public void GetConnectedStartingEndingLines(out List<UtilityLine> startingLines, out List<UtilityLine> endingLines)
        {
            var lines = UtilityNetwork.Lines(AttrFeature.FeatureClass.Connection).Where(l => l.Line != null && Point != null).ToList();
            startingLines = lines.Where(l => UtilityNetwork.Near(l.Line.StartPoint, Point, l.GeomFeature)).ToList();
            endingLines = lines.Where(l => UtilityNetwork.Near(l.Line.EndPoint, Point, l.GeomFeature)).ToList();
        }

        /// <summary>The utility lines of the document whose start or end lies on the point (within the class tolerance).</summary>
        public UtilityLine[] GetConnectedLines() =>
            UtilityNetwork.Lines(AttrFeature.FeatureClass.Connection)
                .Where(l => l.Line != null && Point != null && (UtilityNetwork.Near(l.Line.StartPoint, Point, l.GeomFeature) || UtilityNetwork.Near(l.Line.EndPoint, Point, l.GeomFeature)))
                .ToArray();
    }
}
