using System.Linq;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    /// <summary>
    /// Provides an empty, read-only lookup.
    /// </summary>
    /// <typeparam name="TKey">Type of key (must inherit from <see cref="object"/>).</typeparam>
    /// <typeparam name="TElement">Type of element.</typeparam>
    public static class EmptyLookup<TKey, TElement>
    {
        /// <summary>
        /// Gets an empty, read-only lookup.
        /// </summary>
        /// <value>Empty lookup.</value>
#pragma warning disable CS8603 // Mögliche Nullverweisrückgabe.
        public static ILookup<TKey, TElement> Instance { get; } =
            Enumerable.Empty<TElement>().ToLookup(x => default(TKey));
#pragma warning restore CS8603 // Mögliche Nullverweisrückgabe.
    }
}
