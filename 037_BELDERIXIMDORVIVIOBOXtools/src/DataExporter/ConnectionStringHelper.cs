/*
 * Returns the text after the first "service=" found, case-insensitive, in a semicolon-separated
 * connection string. It returns the default text when the string is null or blank, or when no part
 * holds that key.
 */
using System;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DataExporter
{
    public static class ConnectionStringHelper
    {
        public static string GetConnectionServiceName(string fullConnectionString, string defaultText)
        {
            if (string.IsNullOrWhiteSpace(fullConnectionString)) return defaultText;

            string matchingPart = null;
            foreach (var part in fullConnectionString.Split(';'))
            {
                var indexOfService = part.IndexOf("service=", StringComparison.InvariantCultureIgnoreCase);
                if (indexOfService > -1)
                {
                    // save the connection service name and break loop
                    matchingPart = part.Substring(indexOfService + "service=".Length);
                    break;
                }
            }

            //set the header title as connection service name
            return matchingPart ?? defaultText;
        }
    }
}
