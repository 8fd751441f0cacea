// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.PriorityQueue: values kept by
// priority; the best is the lowest priority by the comparer, the first added among equals.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class PriorityQueue<TPriority, TValue>
    {
        private readonly IComparer<TPriority> comparer;
        private readonly List<KeyValuePair<TPriority, TValue>> items = new List<KeyValuePair<TPriority, TValue>>();

        public PriorityQueue(IComparer<TPriority> comparer)
        {
            this.comparer = comparer;
        }

        public int Count => items.Count;

        public TPriority NextPriority => items[0].Key;

        public TValue NextValue => items[0].Value;

        /// <summary>Adds the value behind every value of a priority not worse than its own.</summary>
        public void Add(TPriority priority, TValue value)
        {
            int i = items.Count;
            while (i > 0 && comparer.Compare(items[i - 1].Key, priority) > 0)
                i--;
            items.Insert(i, new KeyValuePair<TPriority, TValue>(priority, value));
        }

        public void RemoveBest() => items.RemoveAt(0);
    }
}
