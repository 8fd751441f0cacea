/*
 * Holds a composite format string whose {0} takes a context menu name.
 */
namespace BELDERIX.IM.CH.LandCH
{
    static class Constant
    {
        public const string FAILEDADDMESSAGE = "Failed to add context menu '{0}'";
    }
}
