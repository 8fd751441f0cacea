// Stand-in for the Industry Model's Int64EqualityComparer.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class Int64EqualityComparer : IEqualityComparer<long>
    {
        public static readonly Int64EqualityComparer Instance = new Int64EqualityComparer();

        public bool Equals(long x, long y) => x == y;

        public int GetHashCode(long obj) => obj.GetHashCode();
    }
}
