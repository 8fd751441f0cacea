// Stand-in for the Industry Model's dictionary type behind ITbDictionary.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class TbDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ITbDictionary<TKey, TValue>
    {
    }
}
