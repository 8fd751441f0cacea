/*
 * Builds a string from a character sequence by copying it to an array and appending each character
 * in order. A null sequence gives null and an empty one gives string.Empty.
 */
using System.Text;

namespace BELDERIX.API.Core.Linq
{
    public static class EnumerableOfCharsExtensions
    {
        /// <summary>
        /// Converts list of chars to string, char by char.
        /// </summary>
        /// <param name="characters"></param>
        /// <returns></returns>
        public static string ToString(this IEnumerable<char> characters)
        {
            if (characters == null)
            {
                return null!;
            }

            // ToArray enumerates the source once, so the emptiness check and the append loop do
            // not enumerate it again.
            var charArray = characters.ToArray();

            if (!charArray.Any())
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            foreach (var character in charArray)
            {
                builder.Append(character);
            }

            return builder.ToString();
        }
    }
}
