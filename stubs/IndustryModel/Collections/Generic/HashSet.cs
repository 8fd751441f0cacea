// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.HashSet: a set of values.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class HashSet<T> : System.Collections.Generic.HashSet<T>
    {
        public HashSet(IEqualityComparer<T> comparer)
            : base(comparer)
        {
        }

        /// <summary>Puts the value into the set (a value already there stays once).</summary>
        public void Put(T value) => Add(value);
    }
}
