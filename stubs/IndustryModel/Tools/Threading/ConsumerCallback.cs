// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Threading.ConsumerCallback: takes items
// from a ProducerConsumer's queue.
using System.Collections.Concurrent;

namespace Autodesk.Map.IM.Tools.Threading
{
    public class ConsumerCallback<T>
    {
        private readonly BlockingCollection<T> queue;

        internal ConsumerCallback(BlockingCollection<T> queue)
        {
            this.queue = queue;
        }

        /// <summary>The next item, waiting for it; false once the producers are done and the queue is empty.</summary>
        public bool Consume(out T item) => queue.TryTake(out item, System.Threading.Timeout.Infinite);
    }
}
