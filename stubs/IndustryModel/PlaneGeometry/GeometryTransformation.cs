// Stand-in for the Industry Model's GeometryTransformation: an affine transformation applied to geometries.
using System.Linq;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.PlaneGeometry
{
    public class GeometryTransformation
    {
        public GeometryTransformation(AffineTransformation affineTransformation)
        {
            AffineTransformation = affineTransformation;
        }

        public AffineTransformation AffineTransformation { get; }

        /// <summary>Places geometries relative to the origin at the point, turned by the orientation.</summary>
        public static GeometryTransformation ToFeatureGeometry(Point point, MathOrientation orientation)
        {
            var transformation = AffineTransformation.Rotation(new Point2D(0, 0), orientation.Value);
            transformation.CombineWith(AffineTransformation.Translation(point.X, point.Y));
            return new GeometryTransformation(transformation);
        }

        /// <summary>Scales around the point.</summary>
        public static GeometryTransformation Scale(Point point, double factor) =>
            new GeometryTransformation(AffineTransformation.Scaling(new Point2D(point.X, point.Y), factor));

        public Point Transform(Point point)
        {
            var transformed = AffineTransformation.Transform(new Point2D(point.X, point.Y));
            return new Point(transformed.X, transformed.Y) { Z = point.Z };
        }

        public Geometry Transform(Geometry geometry)
        {
            switch (geometry)
            {
                case Point point:
                    return Transform(point);
                case Polygon polygon:
                    return new Polygon(polygon.Ring.Select(Transform));
                case LineString line:
                    return new LineString(line.Points.Select(Transform));
                default:
                    return geometry;
            }
        }
    }
}
