// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptSelectionOptions: the prompt for a
// selection of objects.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptSelectionOptions
    {
        /// <summary>The prompt shown while objects are being picked.</summary>
        public string MessageForAdding { get; set; }
    }
}
