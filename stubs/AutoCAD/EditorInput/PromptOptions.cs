// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptOptions: what a prompt shows.
namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class PromptOptions
    {
        protected PromptOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }
}
