namespace BELDERIX.IM.CH.Wastewater.Extensions
{
    /// <summary>
    /// Extensions for strings.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// The text cut to at most maxLength characters (null stays null).
        /// </summary>
        internal static string Truncate(this string text, int maxLength)
        {
            return text == null || text.Length <= maxLength ? text : text.Substring(0, maxLength);
        }
    }
}
