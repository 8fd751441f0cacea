// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox:
// the WinForms CheckBox in the host's colours.
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public class AcmapThemedCheckBox : System.Windows.Forms.CheckBox
    {
    }
}
