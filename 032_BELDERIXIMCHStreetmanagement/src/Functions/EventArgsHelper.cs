/*
 * Event arguments that carry one value of type T, set at construction and read through GetValue.
 */
namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public class EventArgsHelper<T> : EventArgs
    {
        private T argument;

        public EventArgsHelper(T value)
        {
            argument = value;
        }

        public T GetValue()
        {
            return argument;
        }
    }
}
