// Stand-in for Map 3D's theme (AcMapThemeUtilMgd.AcMapCurrentTheme): whether it is dark, and its
// colours; the stand-in host's theme is the light one.
using System.Drawing;

namespace AcMapThemeUtilMgd
{
    public class AcMapTheme
    {
        public bool IsDarkTheme => false;

        public Color PaletteTabBackgroundColor => SystemColors.Control;

        public Color ControlTextColor => SystemColors.ControlText;
    }
}
