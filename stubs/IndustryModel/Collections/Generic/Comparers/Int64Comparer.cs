// Stand-in for the Industry Model's Int64Comparer: orders longs.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.Comparers
{
    public class Int64Comparer : IComparer<long>
    {
        public static readonly Int64Comparer Instance = new Int64Comparer();

        public int Compare(long x, long y) => x.CompareTo(y);
    }
}
