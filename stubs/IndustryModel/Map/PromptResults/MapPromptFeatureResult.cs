// Stand-in for the Industry Model's MapPromptFeatureResult: the feature the user picked in the map.
namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptFeatureResult
    {
    }
}
