// Stand-in for the Industry Model's BTreeSetManipulator: the values of a key in a sorted set.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.ContainerManipulators
{
    public class BTreeSetManipulator<T> : IContainerManipulator<T, BTreeSet<T>>
    {
        private readonly IComparer<T> comparer;

        public BTreeSetManipulator(IComparer<T> comparer)
        {
            this.comparer = comparer;
        }

        public BTreeSet<T> CreateContainer() => new BTreeSet<T>(comparer);
    }
}
