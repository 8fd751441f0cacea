using System;
using System.Globalization;

namespace BELDERIX.IM.CH.DistrictHeating.XmlImport.Extensions
{
    /// <summary>
    /// Methoden Erweiterung zur Abfrage bestimmter Wertedarstellungen einer Zeichenkette.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Gibt an ob die Zeichenkette einen Wert besitzt.
        /// </summary>
        /// <param name="stringValue">Zeichenkette, die auf einen Wert überprüft werden soll.</param>
        /// <returns>Wahr, wenn die Zeichenkette einen Wert besitzt, ansonsten Falsch</returns>
        public static bool HasValue(this string stringValue)
        {
            // A null string throws here; only an empty string counts as having no value.
            return stringValue.Length > 0;
        }

        /// <summary>
        /// Gibt an ob die Zeichenkette einen Wert besitzt.
        /// </summary>
        /// <param name="stringValue">Zeichenkette, die auf einen Wert überprüft werden soll.</param>
        /// <returns>Wahr, wenn die Zeichenkette einen Wert besitzt, ansonsten Falsch</returns>
        public static bool DateTimeHasValue(this string stringValue)
        {
            // "0000-00-00" is the marker for a missing date; any other text, including an empty
            // string, counts as a value.
            return stringValue != "0000-00-00";
        }

        /// <summary>
        /// Gibt an ob die Zeichenkette einen Wert besitzt.
        /// </summary>
        /// <param name="stringValue">Zeichenkette, die auf einen Wert überprüft werden soll.</param>
        /// <returns>Wahr, wenn die Zeichenkette einen Wert besitzt, ansonsten Falsch</returns>
        public static bool NumberHasValue(this string stringValue)
        {
            // "-1" is the marker for a missing number; "-1.0" or " -1" count as values.
            return stringValue != "-1";
        }

        public static double GetDoubleValue(this string stringValue)
        {
            // This parses with the invariant culture, so the dot is the decimal separator on every
            // machine. Invalid text throws FormatException.
            return double.Parse(stringValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This parses an int and widens it to double; "3.0" throws, "3" gives 3.0.
        /// </summary>
        public static double GetIntValue(this string stringValue)
        {
            return int.Parse(stringValue);
        }

        public static DateTime GetDateTimeValue(this string stringValue)
        {
            // This parses with the current culture and throws on the "0000-00-00" marker, so check
            // DateTimeHasValue first.
            return DateTime.Parse(stringValue);
        }

    }
}
