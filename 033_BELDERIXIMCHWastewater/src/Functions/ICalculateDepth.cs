/*
 * Computes a depth from a top value and a bottom value.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    public interface ICalculateDepth
    {
        double Calculate(double topValue, double bottomValue);
    }
}
