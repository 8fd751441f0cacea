/*
 * Wraps a feature sequence in a FeatureList; a null sequence gives an empty FeatureList instead of
 * passing null on.
 */
using Autodesk.Map.IM.Data;



namespace BELDERIX.IM.API.Linq
{
    public static class EnumerableOfFeaturesExtensions
    {
        public static FeatureList ToFeatureList(this IEnumerable<Feature> features)
        {
            if (features != null)
            {
                return new FeatureList(features);
            }
            else
            {
                return new FeatureList();
            }
        }
    }
}
