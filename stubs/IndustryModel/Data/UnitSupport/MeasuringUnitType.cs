// Stand-in for the Industry Model's Autodesk.Map.IM.Data.UnitSupport.MeasuringUnitType: the kinds of
// quantity a document has a unit for.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public enum MeasuringUnitType
    {
        Orientation,
        Direction,
        Angle,
        Length,
        Area,
        PlaneCoordinate,
        Angular,
        Distance,
        Time,
        Resistance,
        HeightMeter,
        PressureBar,
        MeasuringUnitType_Volume,
        MeasuringUnitType_Length = Length,
    }
}
