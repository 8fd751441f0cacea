// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.AVLTree: a balanced tree
// kept in key order, here a sorted dictionary.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class AVLTree<TKey, TValue> : SortedDictionary<TKey, TValue>, ITbDictionary<TKey, TValue>
    {
        public AVLTree(IComparer<TKey> comparer) : base(comparer) { }

        /// <summary>Adds the key with its value; false (and the tree unchanged) when the key is there.</summary>
        public bool Put(TKey key, TValue value)
        {
            if (ContainsKey(key))
                return false;
            Add(key, value);
            return true;
        }
    }
}
