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
        /// <summary>The orientation as the document gives it: clockwise from north, in its orientation unit.</summary>
        public OrientationValue ToDocumentOrientation(TBConnection connection) =>
            new OrientationValue(Conversion.ToAzimuth(Value, connection.GetUnit(MeasuringUnitType.Orientation), System.Math.PI / 2));

        public MathOrientation Reverse() => new MathOrientation(Value + System.Math.PI, false);
    }
}
