// Stand-in for the Industry Model's Autodesk.Map.IM.Map.PromptResults.MapPromptLineStringResult: the
// line the user drew; null when cancelled.
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptLineStringResult
    {
        internal MapPromptLineStringResult(LineString lineString)
        {
            LineString = lineString;
        }

        public LineString LineString { get; }
    }
}
