// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox:
// the WinForms TextBox in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedTextBox : System.Windows.Forms.TextBox
    {
        public AcMapThemedTextBox()
        {
        }

        public AcMapThemedTextBox(bool useThemeColors)
            : this(useThemeColors, null)
        {
        }

        /// <summary>A text box that takes the theme's colours when asked; the owner is not used here.</summary>
        public AcMapThemedTextBox(bool useThemeColors, object owner)
        {
            if (useThemeColors)
            {
                SetThemeColor();
            }
        }

        /// <summary>Takes the colours of the host's current theme.</summary>
        public void SetThemeColor()
        {
            BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
        }
    }
}
