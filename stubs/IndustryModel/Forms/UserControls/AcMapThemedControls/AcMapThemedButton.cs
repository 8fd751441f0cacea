// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton:
// the WinForms Button in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedButton : System.Windows.Forms.Button
    {
        /// <summary>Takes the colours of the host's current theme.</summary>
        public void SetThemeColor()
        {
            BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
        }
    }
}
