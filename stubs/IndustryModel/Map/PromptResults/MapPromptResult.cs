// Stand-in for the Industry Model's Autodesk.Map.IM.Map.PromptResults.MapPromptResult: how a map prompt
// ended, as its ResultStatus names it (the stand-in's results carry a Status).
namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptResult
    {
        public static class ResultStatus
        {
            public const Status Ok = Status.Normal;
        }
    }
}
