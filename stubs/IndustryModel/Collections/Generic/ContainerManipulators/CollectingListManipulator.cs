// Stand-in for the Industry Model's CollectingListManipulator: the values of a key in a list.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.ContainerManipulators
{
    public class CollectingListManipulator<T> : IContainerManipulator<T, List<T>>
    {
        public static readonly CollectingListManipulator<T> Instance = new CollectingListManipulator<T>();

        public List<T> CreateContainer() => new List<T>();
    }
}
