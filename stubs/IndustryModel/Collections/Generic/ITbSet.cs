// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.ITbSet: a set of values.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public interface ITbSet<T> : ICollection<T>
    {
        /// <summary>Adds the value unless the set holds it; true when it was added.</summary>
        bool Put(T item);
    }
}
