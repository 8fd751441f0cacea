// Stand-in for the Industry Model's ComparableComparer: orders values by their own CompareTo.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.Comparers
{
    public class ComparableComparer<T> : IComparer<T> where T : IComparable<T>
    {
        public static readonly ComparableComparer<T> Instance = new ComparableComparer<T>();

        public int Compare(T x, T y) => x == null ? (y == null ? 0 : -1) : x.CompareTo(y);
    }
}
