// Stand-in for the Industry Model's unit Conversion: values between the internal units (radians, meters) and a unit.
using System;

namespace Autodesk.Map.IM.Data.UnitSupport
{
    public static class Conversion
    {
        /// <summary>The angle (counter-clockwise, in one unit, from the zero direction given in radians)
        /// in the other unit from the other zero direction; the result lies in [0, full circle).</summary>
        public static double BetweenAzimuths(double angle, MeasuringUnit fromUnit, double fromZero, MeasuringUnit toUnit, double toZero)
        {
            var radians = angle / FullCircle(fromUnit) * 2 * System.Math.PI + fromZero - toZero;
            var full = FullCircle(toUnit);
            var converted = radians / (2 * System.Math.PI) * full;
            return (converted % full + full) % full;
        }

        private static double FullCircle(MeasuringUnit unit)
        {
            switch (unit)
            {
                case MeasuringUnit.Degree:
                    return 360.0;
                case MeasuringUnit.Grad:
                    return 400.0;
                case MeasuringUnit.Radian:
                    return 2 * System.Math.PI;
                default:
                    throw new NotSupportedException($"{unit} is no angle unit.");
            }
        }
        public static double FromInternalUnit(double value, MeasuringUnit unit) =>
            unit == MeasuringUnit.Degree ? value * 180 / System.Math.PI : value;
    }
}
