// Stand-in for the Industry Model's MultiHashMap: several values per key, kept in the container the
// manipulator makes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class MultiHashMap<TKey, TValue, TContainer> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> where TContainer : ICollection<TValue>
    {
        private readonly Dictionary<TKey, ICollection<TValue>> map;
        private readonly ContainerManipulators.IManipulator<TValue, TContainer> manipulator;
        private readonly IEqualityComparer<TValue> valueComparer;

        public MultiHashMap(ContainerManipulators.IManipulator<TValue, TContainer> manipulator)
            : this(EqualityComparer<TKey>.Default, manipulator, EqualityComparer<TValue>.Default)
        {
        }

        public MultiHashMap(IEqualityComparer<TKey> keyComparer, ContainerManipulators.IManipulator<TValue, TContainer> manipulator, IEqualityComparer<TValue> valueComparer)
        {
            map = new Dictionary<TKey, ICollection<TValue>>(keyComparer);
            this.manipulator = manipulator;
            this.valueComparer = valueComparer;
        }

        /// <summary>The number of keys.</summary>
        public int Count => map.Count;

        /// <summary>The number of values of all keys.</summary>
        public int ValuesCount => map.Values.Sum(c => c.Count);

        public ICollection<TValue> this[TKey key] => map[key];

        public IEnumerable<TKey> Keys => map.Keys;

        /// <summary>The containers of the keys.</summary>
        public IEnumerable<ICollection<TValue>> Values => map.Values;

        public void PutValue(TKey key, TValue value) => Container(key).Add(value);

        public void AddValue(TKey key, TValue value) => Container(key).Add(value);

        /// <summary>Adds the values the key does not hold yet.</summary>
        public void PutValues(TKey key, IEnumerable<TValue> values)
        {
            var container = Container(key);
            foreach (var value in values)
            {
                if (!container.Any(v => valueComparer.Equals(v, value)))
                    container.Add(value);
            }
        }

        public bool ContainsKey(TKey key) => map.ContainsKey(key);

        public bool ContainsValue(TKey key, TValue value) => map.TryGetValue(key, out var container) && container.Any(v => valueComparer.Equals(v, value));

        public bool TryGetValue(TKey key, out ICollection<TValue> values) => map.TryGetValue(key, out values);

        public void Clear() => map.Clear();

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator() => map.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private ICollection<TValue> Container(TKey key)
        {
            if (!map.TryGetValue(key, out var container))
                map.Add(key, container = manipulator.Create());
            return container;
        }
    }
}
