/*
 * Record handler that moves work onto a background thread. Each HandleRecord and TableFinished
 * call becomes a request queued on a producer-consumer queue, and one background consumer performs
 * the requests in order against the next handler. WaitForCompletion queues a marker request and
 * blocks until the consumer reaches it or the background thread fails. After Dispose the producer
 * callback is null, and every public call throws ObjectDisposedException.
 */
using System;
using System.Threading;

using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Tools.Threading;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ITF;
using Table = BELDERIX.IM.CH.InterlisImport.ILI.Table;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Puts the processing of the records supplied on the calling thread
	/// <seealso cref="HandleRecord"/> to another background thread.
	/// The calling thread may wait for processing to be finished.
	/// This may allow the threads to run concurrently on a multi CPU machine,
	/// if the next <seealso cref="IRecordHandler"/> does not have thread
	/// affinity of it's own.
	/// </summary>
	public class ThreadSwitchRecordHandler : AbstractRecordHandler
	{
		private IRecordHandler nextHandler;
		private ProducerConsumer<Request> pc;
		/// <summary>
		/// Set to null exactly once by Dispose; each public method reads it into a local first so a
		/// concurrent dispose cannot null it mid-call.
		/// </summary>
		private ProducerCallback<Request> producerCallback;
		
		public ThreadSwitchRecordHandler(IRecordHandler nextHandler)
		{
			if (nextHandler == null) throw new ArgumentNullException("nextHandler");
			this.nextHandler = nextHandler;
			this.pc = new ProducerConsumer<Request>();
			this.producerCallback = pc.CreateProducerCallback();
			// The next handler is handed over as the state argument, so the static consumer method
			// needs no reference to this instance.
			pc.RunConsumerInBackgroundThread(BackgroundThreadMethod, nextHandler);
		}

		private static void BackgroundThreadMethod(ConsumerCallback<Request> callback, object state)
		{
			IRecordHandler handler = (IRecordHandler) state;
			Request request = null;
			// Runs until Consume returns false; requests are performed one at a time in the order
			// they were produced.
			while (callback.Consume(out request))
			{
				request.Perform(handler);
			}
		}

		public override void HandleRecord(Record record)
		{
			if (record == null) throw new ArgumentNullException("record");
			ProducerCallback<Request> currentProducer = producerCallback;
			if (currentProducer == null) throw new ObjectDisposedException(GetType().FullName);
			currentProducer.Produced(new HandleRecordRequest(record));
		}

		public override void TableFinished(Table table)
		{
			if (table == null) throw new ArgumentNullException("table");
			ProducerCallback<Request> currentProducer = producerCallback;
			if (currentProducer == null) throw new ObjectDisposedException(GetType().FullName);
			currentProducer.Produced(new TableFinishedRequest(table));
		}
		
		public override void WaitForCompletion()
		{
			ProducerCallback<Request> currentProducer = producerCallback;
			if (currentProducer == null) throw new ObjectDisposedException(GetType().FullName);
			object pulseObject = new object();
			// The lock is taken before queuing so the consumer cannot pulse before Monitor.Wait
			// starts; Wait releases the lock while blocked.
			lock (pulseObject)
			{
				currentProducer.Produced(new PulseObjectRequest(pulseObject));
				do
				{
					// Waits in one-second steps; between steps it checks for disposal and for a
					// background exception, which is rethrown wrapped.
					if (Monitor.Wait(pulseObject, 1000)) return;
					currentProducer = producerCallback;
					if (currentProducer == null) throw new ObjectDisposedException(GetType().FullName);
				} while (!pc.HasBackgroundException);
				throw new BackgroundThreadException(pc.BackgroundException);
			}
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Interlocked.Exchange lets only one caller dispose the queue even if Dispose runs
				// concurrently.
				ProducerCallback<Request> currentProducer = Interlocked.Exchange(ref producerCallback, null);
				if (currentProducer != null)
				{
					currentProducer.Dispose();
					// Gives the consumer up to one second to finish before the queue is disposed.
					pc.WaitForAll(new TimeSpan(0, 0, 0, 1));
					pc.Dispose();
				}
			}
		}

		#endregion Dispose

		/// <summary>
		/// Each subclass captures one call and replays it on the background thread against the next
		/// handler.
		/// </summary>
		private abstract class Request
		{
			public abstract void Perform(IRecordHandler nextHandler);
		}

		private class HandleRecordRequest : Request
		{
			private Record record;
			
			public HandleRecordRequest(Record record)
			{
				this.record = record;
			}
			
			public override void Perform(IRecordHandler nextHandler)
			{
				nextHandler.HandleRecord(record);
			}
		}
		
		private class TableFinishedRequest : Request
		{
			private Table table;

			public TableFinishedRequest(Table table)
			{
				this.table = table;
			}

			public override void Perform(IRecordHandler nextHandler)
			{
				nextHandler.TableFinished(table);
			}
		}

		private class PulseObjectRequest : Request
		{
			private object objectToPulse;

			public PulseObjectRequest(object objectToPulse)
			{
				this.objectToPulse = objectToPulse;
			}

			/// <summary>
			/// Performed only after every earlier request, so the pulse signals that all queued
			/// work before it is done.
			/// </summary>
			public override void Perform(IRecordHandler nextHandler)
			{
				lock (objectToPulse)
				{
					Monitor.PulseAll(objectToPulse);
				}
			}
		}
	}
}
