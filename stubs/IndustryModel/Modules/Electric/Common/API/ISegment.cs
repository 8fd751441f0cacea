// Stand-in for the Industry Model Electric module's ISegment: a segment of the network (a line along
// which ducts and conductors run) with its cross sections.
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Common.API;

namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public interface ISegment : IFeatureItem
    {
        CrossSectionTemplate Template { get; }

        LineString Geometry { get; }

        FeatureClass FeatureClass { get; }

        TBConnection Connection { get; }

        FeatureItemCollection<CrossSection> GetCrossSections();

        Point GetClosestPoint(Point point);

        MathOrientation GetOrientationAtPoint(Point point);

        bool IsPointOnSegment(Point point, out Point pointOnSegment);

        LogicalCrossSection GetLogicalCrossSection();
    }
}
