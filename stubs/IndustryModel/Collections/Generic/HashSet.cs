// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.HashSet: a set by equality.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class HashSet<T> : ITbSet<T>
    {
        private readonly System.Collections.Generic.HashSet<T> items;

        public HashSet(IEqualityComparer<T> comparer)
        {
            items = new System.Collections.Generic.HashSet<T>(comparer);
        }

        /// <summary>A set of the items.</summary>
        public static HashSet<T> Items(IEqualityComparer<T> comparer, IEnumerable<T> items)
        {
            var set = new HashSet<T>(comparer);
            foreach (var item in items)
                set.Put(item);
            return set;
        }

        public int Count => items.Count;

        public bool IsReadOnly => false;

        public bool Put(T item) => items.Add(item);

        public void Add(T item) => items.Add(item);

        public void Clear() => items.Clear();

        public bool Contains(T item) => items.Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);

        public bool Remove(T item) => items.Remove(item);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
