// Stand-in for the Industry Model's OrderedPairEqualityComparer: pairs equal in both places by the
// values' comparer.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic.EqualityComparers
{
    public class OrderedPairEqualityComparer<T> : IEqualityComparer<OrderedPair<T>>
    {
        private readonly IEqualityComparer<T> comparer;

        public OrderedPairEqualityComparer(IEqualityComparer<T> comparer)
        {
            this.comparer = comparer;
        }

        public bool Equals(OrderedPair<T> x, OrderedPair<T> y) =>
            comparer.Equals(x.First, y.First) && comparer.Equals(x.Second, y.Second);

        public int GetHashCode(OrderedPair<T> obj) =>
            comparer.GetHashCode(obj.First) * 31 + comparer.GetHashCode(obj.Second);
    }
}
