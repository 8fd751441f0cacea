// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Desktop.Icons: the desktop's
// built-in icons. Their art cannot be had, so each is a blank icon of its size.
using System.Drawing;

namespace Autodesk.Map.IM.ImageResources.Desktop
{
    public static class Icons
    {
        public static Icon open_14x1416 => Icon.FromHandle(new Bitmap(14, 14).GetHicon());

        public static Icon Copy16 => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        public static Icon Open16 => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        public static Icon Attributes16 => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        public static Icon PositionFinder16 => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        public static Icon CloseAll16 => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        public static Icon GetIcon(IconNames name) => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        /// <summary>The icon for a window's title bar.</summary>
        public static Icon GetWindowIcon(IconNames name) => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
    }
}
