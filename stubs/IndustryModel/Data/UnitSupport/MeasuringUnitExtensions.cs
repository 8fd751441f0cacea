// Stand-in for the Industry Model's unit conversions of Autodesk.Map.IM.Data.UnitSupport.
using System;

namespace Autodesk.Map.IM.Data.UnitSupport
{
    public static class MeasuringUnitExtensions
    {
        /// <summary>
        /// Turns an azimuth of one convention into the other (angle = turn - azimuth, e.g. 30° from
        /// north clockwise is 60° from east counter-clockwise for a turn of 90°), converting it
        /// from one angle unit to another; the result lies in [0, full circle).
        /// </summary>
        public static double BetweenAzimuths(this double value, MeasuringUnit fromUnit, double turn, MeasuringUnit toUnit)
        {
            var fullCircle = FullCircle(toUnit);
            var converted = value / FullCircle(fromUnit) * fullCircle;
            return ((turn - converted) % fullCircle + fullCircle) % fullCircle;
        }

        internal static double FullCircle(MeasuringUnit unit)
        {
            switch (unit)
            {
                case MeasuringUnit.Degree:
                case MeasuringUnit.DegreeDecimal:
                    return 360.0;
                case MeasuringUnit.Grad:
                case MeasuringUnit.DecimalGradian:
                    return 400.0;
                case MeasuringUnit.Radian:
                    return 2 * System.Math.PI;
                default:
                    throw new NotSupportedException($"{unit} is no angle unit.");
            }
        }
    }
}
