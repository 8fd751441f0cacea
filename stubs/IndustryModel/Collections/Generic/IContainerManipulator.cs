// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.IContainerManipulator: makes
// the container a MultiHashMap keeps the values of one key in.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public interface IContainerManipulator<TValue, TContainer>
        where TContainer : ICollection<TValue>
    {
        TContainer CreateContainer();
    }
}
