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
    }
}
