// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.OrderedPair: two values in order.
namespace Autodesk.Map.IM.Collections.Generic
{
    public struct OrderedPair<T>
    {
        public OrderedPair(T first, T second)
        {
            First = first;
            Second = second;
        }

        public T First { get; }

        public T Second { get; }
    }
}
