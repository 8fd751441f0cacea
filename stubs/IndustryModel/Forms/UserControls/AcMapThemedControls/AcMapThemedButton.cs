// Stand-in for the Industry Model's AcMapThemedButton: a button in the host's theme.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedButton : System.Windows.Forms.Button
    {
        /// <summary>Takes the colours of the host's current theme.</summary>
        public void SetThemeColor()
        {
            BackColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
        }
    }
}
