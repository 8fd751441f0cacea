// Stand-in for the Industry Model's Int32Comparer: orders ints.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.Comparers
{
    public class Int32Comparer : IComparer<int>
    {
        public static readonly Int32Comparer Instance = new Int32Comparer();

        public int Compare(int x, int y) => x.CompareTo(y);
    }
}
