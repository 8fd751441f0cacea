// Stand-in for the tree explorer's lists of categories, statements and definitions, found by id.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeObjectCollection<T> : IEnumerable<T>
        where T : TreeObject
    {
        private readonly List<T> items = new List<T>();

        /// <summary>The item with that id, or null.</summary>
        public T this[long id] => items.Find(i => i.ID == id);

        public void Add(T item) => items.Add(item);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
