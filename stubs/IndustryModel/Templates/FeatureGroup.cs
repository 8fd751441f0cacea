// Stand-in for the Industry Model's FeatureGroup: the features an inserted template made.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Templates
{
    public class FeatureGroup
    {
        public List<FeatureGroupFeature> Features { get; } = new List<FeatureGroupFeature>();
    }
}
