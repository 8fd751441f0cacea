// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox:
// the WinForms GroupBox in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedGroupBox : System.Windows.Forms.GroupBox
    {
    }
}
