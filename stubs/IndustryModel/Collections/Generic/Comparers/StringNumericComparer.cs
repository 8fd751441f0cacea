// Stand-in for the Industry Model's StringNumericComparer: orders texts with their digit runs as numbers ("2" before "10").
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Autodesk.Map.IM.Collections.Generic.Comparers
{
    public class StringNumericComparer : IComparer<string>
    {
        private readonly CultureInfo culture;

        public StringNumericComparer(CultureInfo culture)
        {
            this.culture = culture;
        }

        /// <summary>The comparer of the current culture.</summary>
        public static StringNumericComparer CurrentCulture => new StringNumericComparer(CultureInfo.CurrentCulture);

        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                return x == null ? (y == null ? 0 : -1) : 1;
            }
            var left = Regex.Split(x, @"(\d+)");
            var right = Regex.Split(y, @"(\d+)");
            for (int i = 0; i < left.Length && i < right.Length; i++)
            {
                int result = i % 2 == 1
                    ? decimal.Parse(left[i], CultureInfo.InvariantCulture).CompareTo(decimal.Parse(right[i], CultureInfo.InvariantCulture))
                    : string.Compare(left[i], right[i], culture, CompareOptions.IgnoreCase);
                if (result != 0)
                {
                    return result;
                }
            }
            return left.Length.CompareTo(right.Length);
        }
    }
}
