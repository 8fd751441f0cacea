using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BELDERIX.API.Core.HtmlCreator
{
    /// <summary>
    /// Replaces every placeholder of a template in one pass, so a replacement text that contains a
    /// placeholder is not replaced again.
    /// </summary>
    public static class StringTemplateReplacer
    {
        public static string Replace(string templateString, IEnumerable<KeyValuePair<string, string>> replacements, RegexOptions options = RegexOptions.None)
        {
            var comparer = (options & RegexOptions.IgnoreCase) != 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            var values = new Dictionary<string, string>(comparer);
            foreach (var replacement in replacements)
            {
                values[replacement.Key] = replacement.Value;
            }
            if (values.Count == 0)
            {
                return templateString;
            }
            var pattern = string.Join("|", values.Keys.Select(Regex.Escape));
            return Regex.Replace(templateString, pattern, match => values[match.Value], options);
        }
    }
}
