/*
 * Lists the three section calculation methods, numbered 0, 1 and 2.
 */
namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    internal enum SectionsCalculateMethods
    {
        Length = 0,
        Width,
        Area
    }
}
