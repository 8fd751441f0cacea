// Stand-in for the Industry Model's StringEqualityComparer: strings equal by their characters.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class StringEqualityComparer : IEqualityComparer<string>
    {
        public static readonly StringEqualityComparer Instance = new StringEqualityComparer();

        public bool Equals(string x, string y) => string.Equals(x, y, StringComparison.Ordinal);

        public int GetHashCode(string obj) => obj?.GetHashCode() ?? 0;
    }
}
