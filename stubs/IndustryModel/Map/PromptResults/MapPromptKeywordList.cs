// Stand-in for the Industry Model's keyword list of a map keyword prompt: the keywords offered, in order.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptKeywordList : List<MapPromptKeyword>
    {
        public void Add(string globalNameShortCut, string text) => Add(new MapPromptKeyword(globalNameShortCut, text));
    }
}
