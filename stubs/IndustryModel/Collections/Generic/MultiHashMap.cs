// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.MultiHashMap: a map from a key
// to a container of values (made by the manipulator).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class MultiHashMap<TKey, TValue, TContainer> : IEnumerable<KeyValuePair<TKey, TContainer>>
        where TContainer : ICollection<TValue>
    {
        private readonly Dictionary<TKey, TContainer> map;
        private readonly IContainerManipulator<TValue, TContainer> manipulator;
        private readonly IEqualityComparer<TValue> valueComparer;

        public MultiHashMap(IContainerManipulator<TValue, TContainer> manipulator)
            : this(EqualityComparer<TKey>.Default, manipulator, EqualityComparer<TValue>.Default)
        {
        }

        public MultiHashMap(IEqualityComparer<TKey> keyComparer, IContainerManipulator<TValue, TContainer> manipulator, IEqualityComparer<TValue> valueComparer)
        {
            map = new Dictionary<TKey, TContainer>(keyComparer);
            this.manipulator = manipulator;
            this.valueComparer = valueComparer;
        }

        /// <summary>The number of keys.</summary>
        public int Count => map.Count;

        /// <summary>The number of values of all keys.</summary>
        public int ValuesCount => map.Values.Sum(c => c.Count);

        public TContainer this[TKey key] => map[key];

        public IEnumerable<TKey> Keys => map.Keys;

        /// <summary>The containers of the keys.</summary>
        public IEnumerable<TContainer> Values => map.Values;

        public void AddValue(TKey key, TValue value) => Container(key).Add(value);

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

        public bool TryGetValue(TKey key, out ICollection<TValue> values)
        {
            var found = map.TryGetValue(key, out var container);
            values = container;
            return found;
        }

        public void Clear() => map.Clear();

        public IEnumerator<KeyValuePair<TKey, TContainer>> GetEnumerator() => map.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private TContainer Container(TKey key)
        {
            if (!map.TryGetValue(key, out var container))
                map.Add(key, container = manipulator.CreateContainer());
            return container;
        }
    }
}
