// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Threading.ProducerConsumer: a queue that
// producers fill and a consumer empties on a background thread; the consumer's fault is kept.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Autodesk.Map.IM.Tools.Threading
{
    public class ProducerConsumer<T> : IDisposable
    {
        private readonly BlockingCollection<T> queue = new BlockingCollection<T>();
        private Thread consumer;
        private int producers;

        public bool HasBackgroundException => BackgroundException != null;

        public System.Exception BackgroundException { get; private set; }

        public void RunConsumerInBackgroundThread(Action<ConsumerCallback<T>, object> consume, object state)
        {
            consumer = new Thread(() =>
            {
                try
                {
                    consume(new ConsumerCallback<T>(queue), state);
                }
                catch (System.Exception e)
                {
                    BackgroundException = e;
                }
            }) { IsBackground = true };
            consumer.Start();
        }

        /// <summary>A producer; the queue is complete when every producer is disposed.</summary>
        public ProducerCallback<T> CreateProducerCallback()
        {
            Interlocked.Increment(ref producers);
            return new ProducerCallback<T>(queue, () =>
            {
                if (Interlocked.Decrement(ref producers) == 0)
                    queue.CompleteAdding();
            });
        }

        public void WaitForConsumers() => consumer?.Join();

        /// <summary>Waits at most the time given for the consumer to take and finish everything queued.</summary>
        public bool WaitForAll(TimeSpan timeout) => consumer == null || consumer.Join(timeout);

        public void Dispose() => queue.Dispose();
    }
}
