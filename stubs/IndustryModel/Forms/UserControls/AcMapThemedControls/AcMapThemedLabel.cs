// Stand-in for the Industry Model's AcMapThemedLabel: a label in the host's theme.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedLabel : System.Windows.Forms.Label
    {
    }
}
