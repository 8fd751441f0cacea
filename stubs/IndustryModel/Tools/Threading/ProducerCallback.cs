// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Threading.ProducerCallback: puts items on
// a ProducerConsumer's queue.
using System;
using System.Collections.Concurrent;

namespace Autodesk.Map.IM.Tools.Threading
{
    public class ProducerCallback<T> : IDisposable
    {
        private readonly BlockingCollection<T> queue;
        private Action done;

        internal ProducerCallback(BlockingCollection<T> queue, Action done)
        {
            this.queue = queue;
            this.done = done;
        }

        public void Produced(T item) => queue.Add(item);

        public void Dispose()
        {
            done?.Invoke();
            done = null;
        }
    }
}
