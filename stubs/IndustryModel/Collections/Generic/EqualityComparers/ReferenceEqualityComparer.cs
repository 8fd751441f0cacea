// Stand-in for the Industry Model's ReferenceEqualityComparer: the same object only.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class ReferenceEqualityComparer<T> : IEqualityComparer<T> where T : class
    {
        public static readonly ReferenceEqualityComparer<T> Instance = new ReferenceEqualityComparer<T>();

        public bool Equals(T x, T y) => ReferenceEquals(x, y);

        public int GetHashCode(T obj) => RuntimeHelpers.GetHashCode(obj);
    }
}
