// Stand-in for the Industry Model's Autodesk.Map.IM.Data.UnitSupport.MeasuringUnit: the units a
// quantity can be given in.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public enum MeasuringUnit
    {
        Degree,
        METERS,
        SQUARE_METERS,
        DegreeDecimal,
        DecimalGradian,
        Meter,
        SquareMeter,
        Radian,
        Unity,
        Grad,
        SqMeter = SquareMeter,
        Ohm,
        Bar,
        Millimeter,
        Second,
        Ar,
        Kilometer,
        SquareKilometer,
        CubicMetre_M3 = 100,
        Meters = METERS,
        Metre_M = Meter,
        LengthUnitsMeter = Meter,
        AngleUnitsDecimalDegree = DegreeDecimal,
        Are = Ar,
        Gons000 = 200,
        GonsClockWise,
        Degrees000,
        DegreesClockWise,
        Radians000,
        RadiansClockWise,
    }
}
