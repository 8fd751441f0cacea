// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Ellipse: an ellipse in the XY plane by
// its centre, major axis (direction and half length) and the minor-to-major ratio.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Ellipse : Curve
    {
        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            Center = center;
            MajorAxis = majorAxis;
            RadiusRatio = radiusRatio;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; }

        public Vector3d MajorAxis { get; }

        public double RadiusRatio { get; }

        public double StartAngle { get; }

        public double EndAngle { get; }

        /// <summary>The box around the whole ellipse.</summary>
        public override Extents3d? Bounds
        {
            get
            {
                // The minor axis is the major one turned a quarter and shortened by the ratio.
                double minorX = -MajorAxis.Y * RadiusRatio, minorY = MajorAxis.X * RadiusRatio;
                var halfWidth = Math.Sqrt(MajorAxis.X * MajorAxis.X + minorX * minorX);
                var halfHeight = Math.Sqrt(MajorAxis.Y * MajorAxis.Y + minorY * minorY);
                return new Extents3d(new Point3d(Center.X - halfWidth, Center.Y - halfHeight, Center.Z), new Point3d(Center.X + halfWidth, Center.Y + halfHeight, Center.Z));
            }
        }
    }
}
