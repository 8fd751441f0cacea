// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptResult: how a prompt ended.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptResult
    {
        internal PromptResult(PromptStatus status)
        {
            Status = status;
        }

        internal PromptResult(PromptStatus status, string stringResult)
            : this(status)
        {
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }

        /// <summary>The text answered to a text prompt.</summary>
        public string StringResult { get; }
    }
}
