// Stand-in for the Industry Model's IFocusController: what a themed control hands its focus changes
// to (the controls may be made without one).
namespace Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls
{
    public interface IFocusController
    {
    }
}
