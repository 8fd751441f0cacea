// Stand-in for the Industry Model's AcMapThemedTreeViewMgd: a tree view in the host's theme.
using System.Windows.Forms;

namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedTreeViewMgd : System.Windows.Forms.TreeView
    {
        public bool IsThemeSupportable { get; set; }

        /// <summary>Takes the colours of the host's current theme.</summary>
        public void OnThemeChanged()
        {
            BackColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
        }
    }
}
