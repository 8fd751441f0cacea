/*
 * Chooses which point value is computed: top, bottom or depth.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal enum PointsCalculateMethods
    {
        TopHeight = 0,
        BottomHeight = 1,
        Depth = 2,
    }
}
