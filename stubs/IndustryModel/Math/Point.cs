// Stand-in for the Industry Model's Autodesk.Map.IM.Math.Point: a point of the calculations.
namespace Autodesk.Map.IM.Math
{
    public class Point
    {
        public double X { get; set; } = double.NaN;

        public double Y { get; set; } = double.NaN;

        /// <summary>Whether both coordinates are set.</summary>
        public bool IsDefined() => !double.IsNaN(X) && !double.IsNaN(Y);
    }
}
