using System.Collections.Generic;

namespace BELDERIX.IM.CH.LandCH.PropertiesInJob
{
    /// <summary>
    /// Comparator to compare property-numbers (for example 195, 28, 379.1)
    /// </summary>
	public class PropertyNumberComparer : IComparer<string>
	{

        /// <summary>
        /// Compares to property-number strings
        /// </summary>
        /// <param name="x">soutce</param>
        /// <param name="y">destinatuion</param>
        /// <returns>result</returns>
		public int Compare(string x, string y)
		{
			// Null and empty sort before any number and equal to each other.
			if (string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y)) return 0;
			if (string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y)) return -1;
			if (!string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y)) return 1;
		    // Shorter strings sort first, so "28" comes before "195"; equal lengths compare as
		    // text. "379.1" is longer than "379", so it comes after it.
		    if (x.Length == y.Length) return string.Compare(x, y);

		    return x.Length - y.Length;
		}
	}
}
