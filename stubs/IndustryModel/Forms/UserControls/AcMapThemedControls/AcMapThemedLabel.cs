// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel:
// the WinForms Label in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedLabel : System.Windows.Forms.Label
    {
    }
}
