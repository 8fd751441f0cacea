using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.Extension
{
    /// <summary>
    /// Counting with dictionaries.
    /// </summary>
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the key with the count 1, or adds 1 to its count.
        /// </summary>
        internal static void AddOrIncrement<TKey>(this Dictionary<TKey, int> dictionary, TKey key)
        {
            dictionary.TryGetValue(key, out var count);
            dictionary[key] = count + 1;
        }
    }
}
