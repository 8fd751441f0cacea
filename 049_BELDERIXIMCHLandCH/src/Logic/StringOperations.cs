using System;
using System.Text.RegularExpressions;

namespace BELDERIX.IM.CH.LandCH.Logic
{
    public static class StringOperations
	{
		/// <summary>
		/// Converts a String to the int-value of the last number, if available, otherwise -1
		/// </summary>
		/// <param name="value">value</param>
		/// <returns>int-version of last number, if available, otherwise -1</returns>
		public static long GetLastNumberValueFromString(this string value)
		{
			try
			{
				// The text after the last non-digit run is taken, e.g. "B12-345" gives 345. If the
				// string ends in a non-digit the last piece is empty and the parse fails, giving
				// -1; null also gives -1.
				var numbers = Regex.Split(value, @"\D+");
				var lastNumber = value.Substring(value.LastIndexOf(numbers[numbers.Length - 1]));
				return long.Parse(lastNumber);
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Converts a String to the int-value (if available, otherwise -1)
		/// </summary>
		/// <param name="value">value</param>
		/// <returns>int-version if available, otherwise -1</returns>
		public static long GetNumberValueFromString(this string value)
		{
			// Anything that is not a whole number fitting in a long, e.g. "12.5" or empty text,
			// gives -1, so -1 cannot be told apart from a parsed -1.
			if(!long.TryParse(value, out long result)) 
				return -1;

			return result;  
        }

	}
}
