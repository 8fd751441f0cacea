// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection: a list
// of typed feature wrappers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public class FeatureItemCollection<T> : List<T> where T : FeatureItem
    {
        /// <summary>The features of the items.</summary>
        public Data.FeatureList GetFeatures() => new Data.FeatureList(this.Select(item => item.Feature));
    }
}
