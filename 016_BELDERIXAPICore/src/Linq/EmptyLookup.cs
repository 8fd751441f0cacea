namespace BELDERIX.API.Core.Linq
{
    /// <summary>
    /// Class EmptyLookup.
    /// </summary>
    /// <typeparam name="TKey">The type of the t key.</typeparam>
    /// <typeparam name="TElement">The type of the t element.</typeparam>
    /// <seealso cref="ILookup{TKey, TElement}" />
    public static class EmptyLookup<TKey, TElement>
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ILookup<TKey, TElement> Instance { get; }

        /// <summary>
        /// Initializes the <see cref="EmptyLookup{TKey, TElement}" /> class.
        /// </summary>
        static EmptyLookup()
        {
            // Built once for each TKey/TElement pair from an empty sequence. The key selector
            // therefore never runs, and all callers share this one instance.
            Instance = Enumerable.Empty<TElement>().ToLookup(x => default(TKey)!);
        }
    }
}
