// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.HashMap: a dictionary.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class HashMap<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
