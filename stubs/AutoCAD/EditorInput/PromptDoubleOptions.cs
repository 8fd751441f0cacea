// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptDoubleOptions: the prompt for a number.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptDoubleOptions : PromptOptions
    {
        public PromptDoubleOptions(string message)
            : base(message)
        {
        }

        /// <summary>Whether an empty answer (Enter) is taken, as status None.</summary>
        public bool AllowNone { get; set; }
    }
}
