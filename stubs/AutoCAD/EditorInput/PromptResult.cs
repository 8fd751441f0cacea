// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptResult: how a prompt ended.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptResult
    {
        internal PromptResult(PromptStatus status)
        {
            Status = status;
        }

        public PromptStatus Status { get; }
    }
}
