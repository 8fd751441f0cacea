// Stand-in for the Industry Model Electric module's FeatureRulesHelper: the cross sections of a segment as
// the electric feature rules keep them: a segment without one gets one (made of its template, beside
// its middle, at the offset) when cross sections are made automatically; the ones it has are brought up
// to date with it (their ducts those of the segment).
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Modules.Electric.Common.API;

namespace Autodesk.Map.IM.Modules.Electric.Common
{
    public class FeatureRulesHelper
    {
        public FeatureRulesHelper(TBConnection connection, DocumentMapLogic mapLogic)
        {
        }

        public void CreateSegmentCrossSection(ISegment segment, bool autoCreateCrossSection, bool confirmNeeded, double threshold, double crossSectionOffset,
            bool autoMirror, double scaleFactor, bool considerSegment, bool insertOnRightSide)
        {
            var crossSections = segment.GetCrossSections();
            if (crossSections.Count > 0)
            {
                foreach (var crossSection in crossSections)
                {
                    crossSection.InitializeSubItems();
                    crossSection.Update();
                }
                return;
            }
            if (!autoCreateCrossSection || segment.Template == null || segment.Geometry == null || segment.Geometry.Length < threshold)
            {
                return;
            }
            var middle = segment.Geometry.MidPoint;
            var orientation = segment.GetOrientationAtPoint(middle);
            var side = insertOnRightSide ? -1 : 1;
            var point = new Point(middle.X - System.Math.Sin(orientation.Value) * crossSectionOffset * side, middle.Y + System.Math.Cos(orientation.Value) * crossSectionOffset * side);
            segment.GetLogicalCrossSection().CreateNewCrossSection(point, orientation, autoMirror, scaleFactor, considerSegment);
        }
    }
}
