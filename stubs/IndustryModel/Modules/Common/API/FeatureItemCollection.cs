// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection: a list
// of typed feature wrappers.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public class FeatureItemCollection<T> : List<T> where T : FeatureItem
    {
    }
}
