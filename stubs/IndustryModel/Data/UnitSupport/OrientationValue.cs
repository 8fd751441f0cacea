// Stand-in for the Industry Model's OrientationValue: an orientation in the document's unit and convention.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public class OrientationValue
    {
        public OrientationValue(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}
