// Stand-in for the Industry Model Electric module's Segment: an EL_SEGMENT feature, its line its GEOM
// (or that of its utility line), its cross-section template ID_CS_TEMPLATE, its cross sections the
// origins whose FID_SEGMENT names it.
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Utilities;

namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public class Segment : FeatureItem, ISegment
    {
        private const string SegmentClassName = "EL_SEGMENT";

        public Segment(Feature feature)
            : base(feature)
        {
        }

        protected override bool IsValidFeatureClass(FeatureClass featureClass) => string.Equals(featureClass?.Name, SegmentClassName, StringComparison.OrdinalIgnoreCase);

        public FeatureClass FeatureClass => Feature.FeatureClass;

        public CrossSectionTemplate Template
        {
            get
            {
                var template = Feature.Attributes["ID_CS_TEMPLATE"];
                return template == null || template.IsDBNull ? null : new CrossSectionTemplate(template.ValueLong);
            }
        }

        public LineString Geometry => (Feature.Attributes["GEOM"] != null ? Feature.Geometry
            : UtilityFeatureClassFactory.GetInstance(Feature)?.GetUtilityFeatures(Feature).Select(u => u.GeomFeature.Geometry).FirstOrDefault()) as LineString;

        public FeatureItemCollection<CrossSection> GetCrossSections() =>
            Get<CrossSection, FeatureItemCollection<CrossSection>>(Connection, CrossSection.OriginClassName, "FID_SEGMENT", FID);

        public Point GetClosestPoint(Point point)
        {
            Point closest = null;
            var best = double.MaxValue;
            var points = Geometry?.Points ?? new System.Collections.Generic.List<Point>();
            for (var i = 1; i < points.Count; i++)
            {
                var candidate = Closest(points[i - 1], points[i], point);
                var distance = Distance(candidate, point);
                if (distance < best)
                {
                    best = distance;
                    closest = candidate;
                }
            }
            return closest ?? point;
        }

        public MathOrientation GetOrientationAtPoint(Point point)
        {
            var points = Geometry?.Points;
            if (points == null || points.Count < 2)
            {
                return new MathOrientation(0, false);
            }
            var index = Enumerable.Range(1, points.Count - 1).OrderBy(i => Distance(Closest(points[i - 1], points[i], point), point)).First();
            return new MathOrientation(System.Math.Atan2(points[index].Y - points[index - 1].Y, points[index].X - points[index - 1].X), false);
        }

        public bool IsPointOnSegment(Point point, out Point pointOnSegment)
        {
            pointOnSegment = GetClosestPoint(point);
            return Distance(pointOnSegment, point) <= System.Math.Max(FeatureClass.Tolerance, 1e-6);
        }

        public LogicalCrossSection GetLogicalCrossSection() => new LogicalCrossSection(this);

        private static Point Closest(Point a, Point b, Point p)
        {
            var dx = b.X - a.X;
            var dy = b.Y - a.Y;
            var length = dx * dx + dy * dy;
            var t = length == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length));
            return new Point(a.X + t * dx, a.Y + t * dy);
        }

        private static double Distance(Point a, Point b) => System.Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }
}
