// Stand-in for the Industry Model's AcMapThemedTextBox: a text box in the host's theme.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>Takes the colours of the host's current theme.</summary>
        public void SetThemeColor()
        {
            BackColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapThemeUtilMgd.AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
        }
    }
}
