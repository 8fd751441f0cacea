// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapThemedToolStrip: a tool strip in the host's theme.
using System.Windows.Forms;

namespace AcMapThemeUtilMgd
{
    public class AcMapThemedToolStrip : ToolStrip
    {
    }
}
