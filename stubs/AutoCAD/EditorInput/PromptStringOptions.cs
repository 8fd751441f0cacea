// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.PromptStringOptions: the prompt for a text.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message)
            : base(message)
        {
        }

        /// <summary>Whether the text may hold blanks (else it ends at the first one).</summary>
        public bool AllowSpaces { get; set; }
    }
}
