// Stand-in for the Industry Model's prompt Status: how a map prompt ended.
namespace Autodesk.Map.IM.Map.PromptResults
{
    public enum Status
    {
        Normal,
        Cancel,
        Error,
    }
}
