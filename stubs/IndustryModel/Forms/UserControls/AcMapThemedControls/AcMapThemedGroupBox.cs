// Stand-in for the Industry Model's AcMapThemedGroupBox: a groupbox in the host's theme.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedGroupBox : System.Windows.Forms.GroupBox
    {
    }
}
