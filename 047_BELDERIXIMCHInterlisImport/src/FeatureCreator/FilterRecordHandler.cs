using System;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator {

	/// <summary>
	/// A filtering record handler that hands records only over, if the corresponding
	/// table passes the specified filter.
	/// </summary>
	public class FilterRecordHandler : AbstractRecordHandler {

		/// <summary>
		/// The filter that tables of records have to pass in order for
		///   the records to be handed over.
		/// </summary>
		private Filter.Filter filter;

		/// <summary>
		/// The next handler in the chain.
		/// </summary>
		private IRecordHandler nextHandler;

		/// <summary>
		/// Creates a new filtering record handler.
		/// <para>
		/// Records of virtual tables are filtered by their parent table.
		/// </para>
		/// </summary>
		/// <param name="filter">The filter that tables of records have to
		/// pass in order for the records to be handed over.</param>
		/// <param name="nextHandler">Next record handler in chain.</param>
		/// <exception cref="ArgumentNullException">If the nextHandler is null
		/// or if the filter is null.</exception>
		public FilterRecordHandler(Filter.Filter filter,
			IRecordHandler nextHandler) {
			// The next handler is checked before the filter, so with both null the exception names
			// nextHandler.
			if (nextHandler == null) {
				throw new ArgumentNullException("nextHandler");
			}
			if (filter == null) {
				throw new ArgumentNullException("filter");
			}
			this.nextHandler = nextHandler;
			this.filter = filter;
		}

		/// <summary>
		/// Handles a record by passing it to the next handler, if its table passes the filter.
		/// </summary>
		/// <param name="record">The record to handle.</param>
		/// <exception cref="ArgumentNullException"> If the record is null.
		/// </exception>
		public override void HandleRecord(ITF.Record record) {
			FileProfiler.WriteRecordFunctionStart(GetType().Name + ".HandleRecord", 1);
			// A null record throws only after the profiler start has been written.
			if (record == null) {
				throw new ArgumentNullException("record");
			}
			ILI.Table table = record.Table;
			// A virtual table is judged by its parent's topic and table name, so its records pass
			// or fail together with the parent's; only one parent level is resolved.
			if (table.IsVirtual) {
				table = table.ParentTable;
			}
			if (filter.Passes(table.FullName.Topic, table.FullName.Table)) {
				// Rejected records are dropped without any notice to the following handlers.
				nextHandler.HandleRecord(record);
			}
			FileProfiler.WriteRecordFunctionEnd(GetType().Name + ".HandleRecord", 1);
		}

		/// <summary>
		/// Notifies all record handlers in the chain that no more featues for the given table
		/// will arrive.
		/// </summary>
		/// <param name="table">table that is finished.</param>
		public override void TableFinished(ILI.Table table) {
			// The finished signal is forwarded for every table, including tables whose records the
			// filter drops.
			nextHandler.TableFinished(table);
		}

		/// <summary>
		/// Waits until completion by simply invoking the same method on the next
		/// record handler.
		/// </summary>
		public override void WaitForCompletion() {
			nextHandler.WaitForCompletion();
		}

		/// <summary>
		/// Disposes this record handler and all following record handlers in
		///   the chain.
		/// </summary>
		/// <param name="disposing"><c>true</c> if this method is called within
		///   <see cref="ContainerObject.Dispose"/>, <c>false</c> if called from a finalizer.</param>
		protected override void Dispose(bool disposing) {
			// Disposing this handler disposes the rest of the chain.
			if (disposing && nextHandler != null) {
				nextHandler.Dispose();
			}
		}
	}
}
