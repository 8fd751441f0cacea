// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.HashMap: a dictionary.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class HashMap<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>Sets the key's value (in place of one it has).</summary>
        public void Put(TKey key, TValue value) => this[key] = value;
    }
}
