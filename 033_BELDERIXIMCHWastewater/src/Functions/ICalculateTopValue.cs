/*
 * Computes a top value from a bottom value and a depth.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    public interface ICalculateTopValue
    {
        double Calculate(double bottomValue, double depth);
    }
}
