// Stand-in for AutoCAD's Autodesk.AutoCAD.Internal.Utils: the host's internal helpers. The stand-in
// host has no drawing window to give the keyboard focus to.
namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        public static void SetFocusToDwgView()
        {
        }
    }
}
