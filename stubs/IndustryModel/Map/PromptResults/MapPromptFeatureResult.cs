// Stand-in for the Industry Model's MapPromptFeatureResult: the feature the user picked in the map.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map.PromptResults
{

    public class MapPromptFeatureResult
    {
        public MapPromptFeatureResult(Status status, Feature feature)
        {
            Status = status;
            Feature = feature;
        }

        public Status Status { get; }

        public Feature Feature { get; }
    }
}
