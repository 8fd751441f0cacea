// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapCurrentTheme: the colours of the host's current theme
// (AcMapThemeUtilMgd.AcMapCurrentTheme, the light one).
using System.Drawing;

namespace AcMapThemeUtilMgd
{
    public static class AcMapCurrentTheme
    {
        public static Color PaletteTabBackgroundColor => AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;

        public static Color ControlTextColor => AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
    }
}
