// Stand-in for the Industry Model's EquatableEqualityComparer: compares values by their own
// IEquatable Equals.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class EquatableEqualityComparer<T> : IEqualityComparer<T> where T : IEquatable<T>
    {
        public static readonly EquatableEqualityComparer<T> Instance = new EquatableEqualityComparer<T>();

        public bool Equals(T x, T y) => x == null ? y == null : x.Equals(y);

        public int GetHashCode(T obj) => obj == null ? 0 : obj.GetHashCode();
    }
}
