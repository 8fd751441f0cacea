using System.Collections.Generic;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    /// <summary>
    /// Lets a key/value pair be taken apart in a foreach (the framework's pair has no Deconstruct).
    /// </summary>
    internal static class KeyValuePairExtensions
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
