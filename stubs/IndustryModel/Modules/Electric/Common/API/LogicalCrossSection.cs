// Stand-in for the Industry Model Electric module's LogicalCrossSection: makes the cross sections of a
// segment from its template.
using System.Linq;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Templates;

namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public class LogicalCrossSection
    {
        private readonly Segment segment;

        internal LogicalCrossSection(Segment segment)
        {
            this.segment = segment;
        }

        /// <summary>
        /// Inserts the segment's template at the point, turned by the orientation, scaled (and
        /// mirrored), and returns its cross section (the origin the template made).
        /// </summary>
        public CrossSection CreateNewCrossSection(Point point, MathOrientation orientation, bool mirrored, double scaleFactor, bool considerSegment)
        {
            if (segment.Template?.ID == null)
            {
                throw new InvalidCrossSectionTemplateException($"The segment {segment.FID} has no cross-section template.");
            }
            var transformation = GeometryTransformation.ToFeatureGeometry(point, orientation).AffineTransformation;
            transformation.CombineWith(GeometryTransformation.Scale(point, scaleFactor).AffineTransformation);
            if (mirrored)
            {
                var direction = Vector2D.CreateNormalizedVector(orientation.Value);
                direction.TurnByQuarterClockwise();
                transformation.MirrorAt(new Straight2D(point.ToPoint2D(), direction));
            }
            var instance = new TemplateInstance(segment.Connection.GetTemplatePlugIn(), segment.Template.ID.Value);
            instance.Insert(new GeometryTransformation(transformation));
            var originClass = segment.Connection.FeatureClasses[CrossSection.OriginClassName];
            var origin = instance.FeatureGroup.Features.FirstOrDefault(f => f.FeatureClassId == originClass.ID)
                ?? throw new InvalidCrossSectionTemplateException($"The template {segment.Template.ID} has no cross-section origin.");
            var crossSection = CrossSection.Get(segment.Connection, origin.FeatureFid);
            crossSection.SegmentFID = segment.FID;
            crossSection.Scale = scaleFactor;
            crossSection.Update();
            return crossSection;
        }
    }
}
