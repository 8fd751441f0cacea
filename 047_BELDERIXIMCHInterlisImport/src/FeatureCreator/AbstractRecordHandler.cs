using System;

using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ITF;
using Table = BELDERIX.IM.CH.InterlisImport.ILI.Table;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Every implementation of <seealso cref="AbstractRecordHandler"/> provides the means to handle
	/// <seealso cref="BELDERIX.IM.CH.InterlisImport.ITF.Record"/>s with a specific purpose.
	/// It's description method should provide information what kind of records
	/// are consumed and what kind of records are produced.
	/// </summary>
	public abstract class AbstractRecordHandler : IRecordHandler
	{
		/// <summary>
		/// Occurs when a warning caused by the input data has occurred.
		/// </summary>
		public event EventHandler<RecordWarningEventArgs> WarningOccurred;

		/// <summary>
		/// Occurs when an error caused by faulty input data has occurred.
		/// </summary>
		/// <remarks>
		/// If the <seealso cref="RecordErrorEventArgs.Handled"/> property is <c>true</c>, the event
		/// handler has processed the failure accordingly, and the import continues.
		/// If the property is <c>false</c>, the import run aborts.
		/// </remarks>
		public event EventHandler<RecordErrorEventArgs> ErrorOccurred;

		public abstract void HandleRecord(Record record);
		
		public abstract void TableFinished(Table table);
		
		public abstract void WaitForCompletion();

		/// <summary>
		/// Warnings never stop processing, whether or not anyone subscribed.
		/// </summary>
		protected void OnWarningOccurred(Record record, string warningMessage)
		{
			RecordWarningEventArgs args = new RecordWarningEventArgs(record, warningMessage);
			if (WarningOccurred != null)
			{
				WarningOccurred(this, args);
			}
		}
		
		/// <summary>
		/// With no subscriber, Handled stays false, so every error throws RecordHandlerException.
		/// </summary>
		protected void OnErrorOccurred(Record record, string errorMessage)
		{
			RecordErrorEventArgs args = new RecordErrorEventArgs(record, errorMessage);
			if (ErrorOccurred != null)
			{
				ErrorOccurred(this, args);
			}
			if (args.Handled == false)
			{
				throw new RecordHandlerException(record, errorMessage);
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
		}

		protected abstract void Dispose(bool disposing);
	}
}
