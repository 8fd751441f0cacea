// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.HashSet: a set by equality.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class HashSet<T> : System.Collections.Generic.HashSet<T>, ITbSet<T>
    {
        public HashSet()
        {
        }

        public HashSet(IEqualityComparer<T> comparer)
            : base(comparer)
        {
        }

        /// <summary>A set of the items of both collections.</summary>
        public static HashSet<T> Union(IEqualityComparer<T> comparer, IEnumerable<T> first, IEnumerable<T> second)
        {
            var set = Items(comparer, first);
            set.UnionWith(second);
            return set;
        }

        /// <summary>A set of the items.</summary>
        public static HashSet<T> Items(IEqualityComparer<T> comparer, IEnumerable<T> items)
        {
            var set = new HashSet<T>(comparer);
            foreach (var item in items)
                set.Put(item);
            return set;
        }

        /// <summary>Puts the value into the set (a value already there stays once); true when it was added.</summary>
        public bool Put(T item) => Add(item);

        /// <summary>Removes the item, which must be in the set.</summary>
        public void Delete(T item)
        {
            if (!Remove(item))
            {
                throw new KeyNotFoundException();
            }
        }
    }
}
