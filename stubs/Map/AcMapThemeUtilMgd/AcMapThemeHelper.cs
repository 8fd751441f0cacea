// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapThemeHelper: gives a control and its children the
// colours of the current theme.
using System.Windows.Forms;

namespace AcMapThemeUtilMgd
{
    public static class AcMapThemeHelper
    {
        public static void RefreshForTheme(Control control)
        {
            control.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            control.ForeColor = AcMapCurrentTheme.ControlTextColor;
            foreach (Control child in control.Controls)
            {
                RefreshForTheme(child);
            }
        }
    }
}
