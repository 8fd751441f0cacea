/*
 * Wraps a comparison delegate in an IComparer<T> so that it can be passed to methods that take a
 * comparer, such as the OrderBy extensions. Create rejects a null delegate before wrapping it, and
 * Compare passes both arguments through unchanged, nulls included.
 */
using BELDERIX.API.Core.Diagnostics;

namespace BELDERIX.API.Core.Linq
{
    public sealed class ComparerFactory<T>
    {
        public static IComparer<T> Create(Func<T, T, int> compareFunc)
        {
            compareFunc.ThrowIfIsNull(nameof(compareFunc));
            return new InternalComparer(compareFunc);
        }

        private class InternalComparer : IComparer<T>
        {
            public Func<T, T, int> CompareFunc { get; }

            public InternalComparer(Func<T, T, int> compareFunc)
            {
                CompareFunc = compareFunc;
            }

            public int Compare(T? x, T? y)
            {
                return CompareFunc(x!, y!);
            }
        }
    }
}
