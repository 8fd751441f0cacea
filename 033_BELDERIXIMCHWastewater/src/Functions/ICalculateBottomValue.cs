/*
 * Computes a bottom value from a top value and a depth.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    public interface ICalculateBottomValue
    {
        double Calculate(double topValue, double depth);
    }
}
