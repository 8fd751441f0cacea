// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.HashMap: a dictionary.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class HashMap<TKey, TValue> : Dictionary<TKey, TValue>, ITbDictionary<TKey, TValue>
    {
        public HashMap()
        {
        }

        public HashMap(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }

        /// <summary>Gives the key's value and removes it; false when the key is not there.</summary>
        public bool GetAndRemove(TKey key, out TValue value) => TryGetValue(key, out value) && Remove(key);

        /// <summary>Sets the key's value (in place of one it has).</summary>
        /// <summary>Adds the value under the key; false (and the value already there stays) when the key is there.</summary>
        public bool Put(TKey key, TValue value)
        {
            if (ContainsKey(key))
            {
                return false;
            }
            Add(key, value);
            return true;
        }

        public HashMap(int capacity, IEqualityComparer<TKey> comparer)
            : base(capacity, comparer)
        {
        }
    }
}
