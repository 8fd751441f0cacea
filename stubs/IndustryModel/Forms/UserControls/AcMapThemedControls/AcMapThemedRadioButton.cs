// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedRadioButton:
// the WinForms RadioButton in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedRadioButton : System.Windows.Forms.RadioButton
    {
    }
}
