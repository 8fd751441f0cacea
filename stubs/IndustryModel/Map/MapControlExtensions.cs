// Stand-in for the Industry Model's picking of a feature at a segment (Map.ChooseFeature with ref
// arguments; the stand-in's MapControl already has a ChooseFeature with out arguments).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map
{
    public static class MapControlExtensions
    {
        public static bool ChooseFeature(this MapControl map, string prompt, ref Feature feature, ref FeatureClass featureClass, ref int firstVertex, ref int secondVertex) =>
            map.ChooseSegment(prompt, ref feature, ref featureClass, ref firstVertex, ref secondVertex);
    }
}
