// Stand-in for the Industry Model's MultiHashMap: several values per key, kept in the container the
// manipulator makes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class MultiHashMap<TKey, TValue, TContainer> : ICollection<KeyValuePair<TKey, ICollection<TValue>>> where TContainer : ICollection<TValue>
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

        public MultiHashMap(IEqualityComparer<TKey> keyComparer, ContainerManipulators.IManipulator<TValue, TContainer> manipulator)
            : this(keyComparer, manipulator, EqualityComparer<TValue>.Default)
        {
        }

        /// <summary>How the keys are compared.</summary>
        public IEqualityComparer<TKey> KeysComparer => map.Comparer;

        /// <summary>The number of keys.</summary>
        public int Count => map.Count;

        /// <summary>The number of values of all keys.</summary>
        public int ValuesCount => map.Values.Sum(c => c.Count);

        /// <summary>The values of the key; setting puts the given values in place of the key's.</summary>
        public ICollection<TValue> this[TKey key]
        {
            get => map[key];
            set
            {
                map.Remove(key);
                Add(key, value);
            }
        }

        /// <summary>Adds the values to the key's.</summary>
        public void Add(TKey key, IEnumerable<TValue> values)
        {
            var container = Container(key);
            foreach (var value in values)
                container.Add(value);
        }

        public void Add(KeyValuePair<TKey, ICollection<TValue>> item) => Add(item.Key, item.Value);

        public bool Contains(KeyValuePair<TKey, ICollection<TValue>> item) => map.TryGetValue(item.Key, out var values) && values == item.Value;

        public void CopyTo(KeyValuePair<TKey, ICollection<TValue>>[] array, int arrayIndex) => ((ICollection<KeyValuePair<TKey, ICollection<TValue>>>)map).CopyTo(array, arrayIndex);

        public bool Remove(KeyValuePair<TKey, ICollection<TValue>> item) => map.Remove(item.Key);

        public bool IsReadOnly => false;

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

        /// <summary>Adds the key with no values (an empty container).</summary>
        public void Add(TKey key) => Container(key);

        /// <summary>Removes the key with its values; false when it was not there.</summary>
        public bool Remove(TKey key) => map.Remove(key);

        /// <summary>The number of values of the key; -1 when the key is not there.</summary>
        public int ValueCountOf(TKey key) => map.TryGetValue(key, out var values) ? values.Count : -1;

        /// <summary>Removes the value from the key's values (the key stays); false when it was not there.</summary>
        public bool RemoveValue(TKey key, TValue value)
        {
            if (!map.TryGetValue(key, out var values))
            {
                return false;
            }
            var found = values.FirstOrDefault(v => valueComparer.Equals(v, value));
            return values.Any(v => valueComparer.Equals(v, value)) && values.Remove(found);
        }

        /// <summary>Removes the value, which must be among the key's values.</summary>
        public void DeleteValue(TKey key, TValue value)
        {
            if (!RemoveValue(key, value))
            {
                throw new KeyNotFoundException();
            }
        }

        /// <summary>The key's values, the key removed; false when it was not there.</summary>
        public bool GetAndRemove(TKey key, out ICollection<TValue> values) => map.TryGetValue(key, out values) && map.Remove(key);

        private ICollection<TValue> Container(TKey key)
        {
            if (!map.TryGetValue(key, out var container))
                map.Add(key, container = manipulator.Create());
            return container;
        }
    }
}
