// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptPointOptions: the prompt for a point.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message)
            : base(message)
        {
        }
    }
}
