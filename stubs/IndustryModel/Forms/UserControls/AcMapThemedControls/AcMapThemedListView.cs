// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedListView:
// the WinForms ListView in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcMapThemedListView : System.Windows.Forms.ListView
    {
    }
}
