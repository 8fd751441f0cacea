// Stand-in for the Industry Model's MeasuringUnitDoubleOption: the default value of a map prompt,
// in its unit.
using Autodesk.Map.IM.Data.UnitSupport;

namespace Autodesk.Map.IM.Map.MeasuringUnitOptions
{
    public class MeasuringUnitDoubleOption
    {
        public MeasuringUnitDoubleOption(MeasuringUnit unit, double value)
        {
            Unit = unit;
            Value = value;
        }

        public MeasuringUnit Unit { get; }

        public double Value { get; }
    }
}
