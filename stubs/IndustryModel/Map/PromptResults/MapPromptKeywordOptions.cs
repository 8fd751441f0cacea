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
            foreach (var keyword in keywords)
            {
                KeyWordList.Add(keyword, keyword);
            }
        }

        public MapPromptKeywordOptions(string message)
            : this(message, new string[0])
        {
        }

        public string Message { get; }

        public MapPromptKeywordList KeyWordList { get; } = new MapPromptKeywordList();
    }
}
