// Stand-in for the Industry Model's transformations of a point (ToPoint2D, ToFeatureGeometry, Scale).
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public static class GeometryTransformationExtensions
    {
        public static Point2D ToPoint2D(this Point point) => new Point2D(point.X, point.Y);

        public static GeometryTransformation ToFeatureGeometry(this Point point, MathOrientation orientation) => GeometryTransformation.ToFeatureGeometry(point, orientation);

        public static GeometryTransformation Scale(this Point point, double factor) => GeometryTransformation.Scale(point, factor);
    }
}
