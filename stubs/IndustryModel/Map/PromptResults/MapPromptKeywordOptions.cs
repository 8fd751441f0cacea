// Stand-in for the Industry Model's Autodesk.Map.IM.Map.PromptResults.MapPromptKeywordOptions: a map
// prompt offering keywords to choose from.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptKeywordOptions
    {
        public MapPromptKeywordOptions(string message, string[] keywords)
        {
            Message = message;
            KeyWordList = new List<string>(keywords);
        }

        public string Message { get; }

        public List<string> KeyWordList { get; }
    }
}
