// Stand-in for the Industry Model's Autodesk.Map.IM.Math.Calculations: surveying calculations.
namespace Autodesk.Map.IM.Math
{
    public static class Calculations
    {
        /// <summary>The direction from the first to the second point in radians, clockwise from north (+Y), in [0, 2π).</summary>
        public static double Azimuth(Point3D from, Point3D to)
        {
            var azimuth = System.Math.Atan2(to.X - from.X, to.Y - from.Y);
            return azimuth < 0 ? azimuth + 2 * System.Math.PI : azimuth;
        }

        /// <summary>Radians as gons: a full circle is 400 gon.</summary>
        /// <summary>The distance under which two points count as one.</summary>
        public static double Tolerance { get; set; } = 1E-6;

        /// <summary>Whether the inputs are checked for consistency before a calculation.</summary>
        public static bool SafeModus { get; set; } = true;

        public static double FromRadiansToGons(double radians) => radians * 200 / System.Math.PI;

        public static double FromGonsToRadians(double gons) => gons * System.Math.PI / 200;

        public static double FromDegreesToGons(double degrees) => degrees * 400 / 360;

        public static double FromGonsToDegrees(double gons) => gons * 360 / 400;
    }
}
