// Stand-in for the Industry Model's MapPromptStatus: how a map prompt ended.
namespace Autodesk.Map.IM.Map.PromptResults
{
    public enum MapPromptStatus
    {
        Normal,
        Cancel,
    }
}
