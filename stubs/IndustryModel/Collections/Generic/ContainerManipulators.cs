// Stand-in for the Industry Model's ContainerManipulators: make the containers of a MultiHashMap.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{

    public static class ContainerManipulators
    {
        public interface IManipulator<TValue, TContainer>
        {
            TContainer Create();
        }

        public sealed class ListManipulator<T> : IManipulator<T, List<T>>
        {
            public static ListManipulator<T> Instance { get; } = new ListManipulator<T>();

            public List<T> Create() => new List<T>();
        }

        /// <summary>The values of a key in a list.</summary>
        public sealed class CollectingListManipulator<T> : IManipulator<T, List<T>>
        {
            public static readonly CollectingListManipulator<T> Instance = new CollectingListManipulator<T>();

            public List<T> Create() => new List<T>();
        }

        /// <summary>The values of a key in a sorted set.</summary>
        public sealed class BTreeSetManipulator<T> : IManipulator<T, BTreeSet<T>>
        {
            private readonly IComparer<T> comparer;

            public BTreeSetManipulator(IComparer<T> comparer)
            {
                this.comparer = comparer;
            }

            public BTreeSet<T> Create() => new BTreeSet<T>(comparer);
        }

        /// <summary>The values of a key in a set (each value once).</summary>
        public sealed class HashSetManipulator<T> : IManipulator<T, HashSet<T>>
        {
            public static readonly HashSetManipulator<T> Instance = new HashSetManipulator<T>();

            public HashSet<T> Create() => new HashSet<T>();
        }
    }
}
