// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.ITbDictionary: a dictionary
// (e.g. selected features by feature class).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public interface ITbDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
    }
}
