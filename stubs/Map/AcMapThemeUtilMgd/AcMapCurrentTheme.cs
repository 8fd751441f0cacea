// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapCurrentTheme: the colours of the host's current theme
// (the light theme here).
using System.Drawing;

namespace AcMapThemeUtilMgd
{
    public static class AcMapCurrentTheme
    {
        public static Color PaletteTabBackgroundColor => SystemColors.Control;

        public static Color ControlTextColor => SystemColors.ControlText;

        public static Color ComboBoxBackgroundTopColor => SystemColors.Window;
    }
}
