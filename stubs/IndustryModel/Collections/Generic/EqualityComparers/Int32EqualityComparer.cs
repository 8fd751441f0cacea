// Stand-in for the Industry Model's Int32EqualityComparer.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class Int32EqualityComparer : IEqualityComparer<int>
    {
        public static readonly Int32EqualityComparer Instance = new Int32EqualityComparer();

        public bool Equals(int x, int y) => x == y;

        public int GetHashCode(int obj) => obj.GetHashCode();
    }
}
