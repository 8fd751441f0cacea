// Stand-in for the Industry Model's keyword of a map keyword prompt: the name typed and the text shown.
namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptKeyword
    {
        public MapPromptKeyword(string globalNameShortCut, string text)
        {
            GlobalNameShortCut = globalNameShortCut;
            Text = text;
        }

        public string GlobalNameShortCut { get; }

        public string Text { get; }
    }
}
