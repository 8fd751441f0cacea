// Stand-in for the Industry Model's MapPromptFeatureListResult: the features the user picked in the map.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map.PromptResults
{

    public class MapPromptFeatureListResult
    {
        public MapPromptFeatureListResult(Status status, FeatureList featureList)
        {
            Status = status;
            FeatureList = featureList;
        }

        public Status Status { get; }

        public FeatureList FeatureList { get; }
    }
}
