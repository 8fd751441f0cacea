using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;
/// <summary>
/// Builds typed wrappers around untyped Map IM features.
/// </summary>
public static class ConvertFeatureExtensions
{
    /// <summary>
    /// Converts this Feature to a typed Feature.
    /// </summary>
    /// <typeparam name="TReturn">The type of typed feature.</typeparam>
    /// <returns>An adapter class which is typed for this feature class.</returns>
    public static TReturn? AsTyped<TReturn>(this Feature feature) where TReturn : class, IFeatureAdapter, new()
    {
        // A null feature gives null instead of a wrapper with no InternalFeature.
        if (feature != null)
        {
            // Needs the parameterless constructor that the generated classes provide.
            var ga = new TReturn();
            ga.InternalFeature = feature;
            return ga;
        }

        return null;
    }
}
