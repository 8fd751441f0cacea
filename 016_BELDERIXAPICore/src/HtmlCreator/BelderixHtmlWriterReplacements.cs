/*
 * Builds the placeholder map that report templates share, keyed by the bracketed placeholder text.
 */
using System.Collections.Generic;

namespace BELDERIX.API.Core.HtmlCreator
{
    /// <summary>
    /// The placeholders every BELDERIX report template shares.
    /// </summary>
    public static class BelderixHtmlWriterReplacements
    {
        public static Dictionary<string, string> DefaultReplacements(string title)
        {
            // The date is read at call time, so call this when the report is written.
            return new Dictionary<string, string>
            {
                { "[TITLE]", title },
                { "[DATE]", DateTime.Now.ToString("dd.MM.yyyy HH:mm") },
            };
        }
    }
}
