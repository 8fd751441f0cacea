/*
 * Two plan types, WP and UP, with explicit values 0 and 1.
 */
namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    internal enum GENplanType
    {
        WP = 0,
        UP = 1
    }
}
