namespace BELDERIX.API.Core.Extensions
{
    /// <summary>
    /// Comparisons of doubles within a small tolerance.
    /// </summary>
    public static class DoubleExtensions
    {
        public const double Tolerance = 1e-9;

        public static bool EqualsZero(this double value) => Math.Abs(value) < Tolerance;

        public static bool IsApproximatelyEqual(this double value, double other) => Math.Abs(value - other) < Tolerance;
    }
}
