// Stand-in for the Industry Model's DefaultEqualityComparer: the type's own equality.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class DefaultEqualityComparer<T> : IEqualityComparer<T>
    {
        public static readonly DefaultEqualityComparer<T> Instance = new DefaultEqualityComparer<T>();

        public bool Equals(T x, T y) => EqualityComparer<T>.Default.Equals(x, y);

        public int GetHashCode(T obj) => EqualityComparer<T>.Default.GetHashCode(obj);
    }
}
