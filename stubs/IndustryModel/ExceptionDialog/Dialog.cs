// Stand-in for the Industry Model's Autodesk.Map.IM.ExceptionDialog.Dialog: shows an internal error;
// the stand-in host prints it on the command line.
namespace Autodesk.Map.IM.ExceptionDialog
{
    public static class Dialog
    {
        public static void ShowExceptionDialog(System.Exception exception, bool showDetails, bool allowContinue) =>
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Internal error: {exception.Message}");
    }
}
