// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapThemedHistoryToolstripButton: a themed tool strip
// button with its text.
using System.Windows.Forms;

namespace AcMapThemeUtilMgd
{
    public class AcMapThemedHistoryToolstripButton : ToolStripButton
    {
        public AcMapThemedHistoryToolstripButton(string text)
            : base(text)
        {
        }
    }
}
