// Part of the Industry Model stand-in: the network search templates or conditions of a logical
// topology, kept in memory (Add gives a new one its ID, Update keeps the changed object).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class NetworkSearchList<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        public int Count => items.Count;

        public void Add(T item)
        {
            items.Add(item);
            if (item is NetworkSearchCondition condition)
            {
                condition.ID = items.Count;
            }
            if (item is NetworkSearchTemplate template)
            {
                template.ID = items.Count;
            }
        }

        public void Update(T item)
        {
            if (!items.Contains(item))
            {
                Add(item);
            }
        }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
