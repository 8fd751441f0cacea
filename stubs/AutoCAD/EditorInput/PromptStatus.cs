// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptStatus: how a prompt ended.
namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        None,
        Cancel,
        Error,
    }
}
