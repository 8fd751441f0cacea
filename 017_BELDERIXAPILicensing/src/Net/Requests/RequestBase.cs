/*
 * Subclasses supply request attributes and headers as string dictionaries, and the base class
 * turns the attributes into either a JSON object body or a URL query string. Both conversions
 * return an empty string when the subclass returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace BELDERIX.API.Licensing.Net.Requests
{
    public abstract class RequestBase
    {
        protected internal abstract Dictionary<string, string> GetAttributes();

        protected internal abstract Dictionary<string, string> GetHeaders();

        internal virtual string GetAttributesJson()
        {
            var attributes = GetAttributes();

            if (attributes is null)
            {
                return string.Empty;
            }

            return Newtonsoft.Json.JsonConvert.SerializeObject(attributes);
        }

        internal string GetAttributesUriString()
        {
            var attributes = GetAttributes();

            if (attributes is null)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            foreach (var kv in attributes)
            {
                if (builder.Length > 0)
                {
                    builder.Append("&");
                }

                // Only the value is percent-encoded and keys go in as written, so {a: "x y", b:
                // "1"} becomes "a=x%20y&b=1", in the dictionary's enumeration order.
                var uriString = $"{kv.Key}={Uri.EscapeDataString(kv.Value)}";
                builder.Append(uriString);
            }

            return builder.ToString();
        }
    }
}
