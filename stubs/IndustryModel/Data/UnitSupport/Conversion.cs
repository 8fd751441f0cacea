// Stand-in for the Industry Model's unit Conversion: values between the internal units (radians, meters) and a unit.
using System;

namespace Autodesk.Map.IM.Data.UnitSupport
{
    public static class Conversion
    {
        public static double FromInternalUnit(double value, MeasuringUnit unit) =>
            unit == MeasuringUnit.Degree ? value * 180 / System.Math.PI : value;

        /// <summary>The azimuth (clockwise from the zero direction) of a direction given counter-clockwise in radians, in the unit.</summary>
        public static double ToAzimuth(double direction, MeasuringUnit unit, double zero)
        {
            var fullCircle = 2 * System.Math.PI;
            var radians = ((zero - direction) % fullCircle + fullCircle) % fullCircle;
            return radians / fullCircle * MeasuringUnitExtensions.FullCircle(unit);
        }

        /// <summary>
        /// The angle, given in one unit counted from one zero direction (radians), in another unit
        /// counted from another zero direction: value + fromZero - toZero, in [0, full circle).
        /// </summary>
        public static double BetweenAzimuths(double value, MeasuringUnit fromUnit, double fromZero, MeasuringUnit toUnit, double toZero)
        {
            var fullCircle = 2 * System.Math.PI;
            var radians = value / MeasuringUnitExtensions.FullCircle(fromUnit) * fullCircle + fromZero - toZero;
            radians = (radians % fullCircle + fullCircle) % fullCircle;
            return radians / fullCircle * MeasuringUnitExtensions.FullCircle(toUnit);
        }
    }
}
