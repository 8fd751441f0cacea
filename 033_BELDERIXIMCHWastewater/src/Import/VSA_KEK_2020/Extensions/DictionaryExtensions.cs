using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions
{
    /// <summary>
    /// Extensions for Dictionary<string, long>
    /// </summary>
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Extension method for ImportedFeaturesDictionary (Dictionary<string, long>) (adds a range to the dictionary (if not already described in the XTF interlis file))
        /// </summary>
        /// <param name="dictionary">Dictionary<string, long> (importedFeatures)</param>
        /// <param name="rangeToAdd">Dictionary<string, long> (imported range)</param>
        /// <param name="logger">ILogger</param>
        internal static void AddFeatures(this Dictionary<string, long> dictionary, Dictionary<string, long> rangeToAdd, ILogger logger)
        {
            // Entries are merged one by one, so a single duplicate does not stop the rest of the
            // range.
            foreach (KeyValuePair<string, long> pair in rangeToAdd)
            {
                // The first id seen for a key wins; a later duplicate only logs a warning and
                // keeps the existing mapping, so references resolve to the earlier feature.
                if (dictionary.ContainsKey(pair.Key))
                {
                    logger.WriteWarning(string.Format(Resources.VSAKEKImport_LogDublicatedOid, pair.Key));
                    continue;
                }

                dictionary.Add(pair.Key, pair.Value);
            }
        }
    }
}
