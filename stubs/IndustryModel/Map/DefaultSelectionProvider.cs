// Stand-in for the Industry Model's DefaultSelectionProvider: the features a map function works on.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map
{

    public class DefaultSelectionProvider
    {
        public DefaultSelectionProvider(FeatureClass featureClass, IEnumerable<Feature> features, int count)
        {
            FeatureClass = featureClass;
            Features = new List<Feature>(features);
        }

        public FeatureClass FeatureClass { get; }

        public List<Feature> Features { get; }
    }
}
