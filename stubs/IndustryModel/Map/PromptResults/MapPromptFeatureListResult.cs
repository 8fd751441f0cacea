// Stand-in for the Industry Model's MapPromptFeatureListResult: the features the user picked in the map.
namespace Autodesk.Map.IM.Map.PromptResults
{
    public class MapPromptFeatureListResult
    {
    }
}
