// Stand-in for the Industry Model's MathOrientation: an angle in radians, counter-clockwise from the x axis.
namespace Autodesk.Map.IM.Data.UnitSupport
{
    public class MathOrientation
    {
        /// <summary>The angle; a clockwise one is turned into the counter-clockwise one.</summary>
        public MathOrientation(double value, bool clockwise)
        {
            var angle = clockwise ? -value : value;
            Value = ((angle % (2 * System.Math.PI)) + 2 * System.Math.PI) % (2 * System.Math.PI);
        }

        public double Value { get; }

        /// <summary>The opposite direction.</summary>
        public MathOrientation Reverse() => new MathOrientation(Value + System.Math.PI, false);
    }
}
