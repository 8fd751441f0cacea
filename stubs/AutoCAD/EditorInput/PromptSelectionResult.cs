// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptSelectionResult: the outcome of a
// selection (Value is null unless Status is OK).
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }

        public SelectionSet Value { get; }
    }
}
