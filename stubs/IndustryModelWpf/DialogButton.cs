// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.DialogButton: the button that
// closed a task dialog.
namespace Autodesk.Map.IM.Forms.WpfControls
{
    public enum DialogButton
    {
        None,
        Yes,
        No,
    }
}
