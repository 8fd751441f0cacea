// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Vector3d: a direction with length in space.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public static Vector3d XAxis => new Vector3d(1, 0, 0);

        public static Vector3d YAxis => new Vector3d(0, 1, 0);

        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public static Vector3d operator *(Vector3d vector, double factor) => new Vector3d(vector.X * factor, vector.Y * factor, vector.Z * factor);

        /// <summary>
        /// The unit vector a quarter turn counter-clockwise from this one in the XY plane (so the
        /// X axis gives the Y axis); a vector along Z gives the X axis.
        /// </summary>
        public Vector3d GetPerpendicularVector()
        {
            var length = Math.Sqrt(X * X + Y * Y);
            return length == 0 ? XAxis : new Vector3d(-Y / length, X / length, 0);
        }
    }
}
