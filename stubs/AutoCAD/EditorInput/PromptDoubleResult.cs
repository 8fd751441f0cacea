// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptDoubleResult: the answer to a number
// prompt.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value)
            : base(status)
        {
            Value = value;
        }

        public double Value { get; }
    }
}
