// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Vector2d: a direction and length in the plane.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector2d
    {
        public Vector2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>The angle from the X axis, counter-clockwise, in [0, 2π).</summary>
        public double Angle
        {
            get
            {
                var angle = Math.Atan2(Y, X);
                return angle < 0 ? angle + 2 * Math.PI : angle;
            }
        }
    }
}
