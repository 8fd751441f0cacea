// Stand-in for the Industry Model's Autodesk.Map.IM.Data.UnitSupport.UnitDefinition: the unit of a
// column's quantity.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public class UnitDefinition
    {
        public UnitDefinition(MeasuringUnitType unitType, MeasuringUnit unit)
        {
            UnitType = unitType;
            Unit = unit;
        }

        public MeasuringUnitType UnitType { get; }

        public MeasuringUnit Unit { get; }
    }
}
