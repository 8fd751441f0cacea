// Stand-in for the Industry Model's Autodesk.Map.IM.Map.PromptResults.MapPromptLineStringOptions: a map
// prompt for a line.
namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptLineStringOptions
    {
        public MapPromptLineStringOptions(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
