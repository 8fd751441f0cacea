// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.DoubleWithTolerance: a number and
// the tolerance it is compared with.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public struct DoubleWithTolerance
    {
        public DoubleWithTolerance(double value, Tolerance tolerance)
        {
            Value = value;
            Tolerance = tolerance;
        }

        public double Value { get; }

        public Tolerance Tolerance { get; }
    }
}
