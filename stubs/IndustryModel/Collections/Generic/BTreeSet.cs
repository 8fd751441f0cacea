// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.BTreeSet: a sorted set.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class BTreeSet<T> : ITbSet<T>
    {
        private readonly SortedSet<T> items;

        public BTreeSet(IComparer<T> comparer)
        {
            items = new SortedSet<T>(comparer);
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
