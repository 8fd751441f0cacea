/*
 * Lists the coordinate systems a CoordinateCollection can be created with.
 */
namespace BELDERIX.IM.CH.Electric.Coordinates
{
    public enum CoordinateSystem
    {
        LV03,
        LV95,
        WGS84,
    }
}
