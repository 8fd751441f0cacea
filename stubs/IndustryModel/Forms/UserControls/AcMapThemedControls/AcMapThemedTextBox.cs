// Stand-in for the Industry Model's AcMapThemedTextBox: a text box in the host's theme.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedTextBox : System.Windows.Forms.TextBox
    {
        public AcMapThemedTextBox()
        {
        }

        public AcMapThemedTextBox(bool isThemeSupportable)
        {
        }
    }
}
