// Stand-in for the Industry Model's MultiHashMap: several values per key, kept in the container the manipulator makes.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{

    public class MultiHashMap<TKey, TValue, TContainer> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> where TContainer : ICollection<TValue>
    {
        private readonly Dictionary<TKey, ICollection<TValue>> map = new Dictionary<TKey, ICollection<TValue>>();
        private readonly ContainerManipulators.IManipulator<TValue, TContainer> manipulator;

        public MultiHashMap(ContainerManipulators.IManipulator<TValue, TContainer> manipulator)
        {
            this.manipulator = manipulator;
        }

        public void PutValue(TKey key, TValue value)
        {
            if (!map.TryGetValue(key, out var values))
            {
                map[key] = values = manipulator.Create();
            }
            values.Add(value);
        }

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator() => map.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
