// Stand-in for the Industry Model's unit Conversion: values between the internal units (radians, meters) and a unit.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public static class Conversion
    {
        public static double FromInternalUnit(double value, MeasuringUnit unit) =>
            unit == MeasuringUnit.Degree ? value * 180 / System.Math.PI : value;
    }
}
