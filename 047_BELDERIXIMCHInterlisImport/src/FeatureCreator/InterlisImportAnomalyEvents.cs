using System;

using BELDERIX.IM.CH.InterlisImport.ITF;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// EventArgs for warning and error events.
	/// </summary>
	public abstract class RecordAnomalyEventArgs : EventArgs
	{
		private Record record;
		private string message;
		/// <summary>
		/// Set by an event handler. For errors, false after the event causes the run to abort.
		/// </summary>
		private bool handled;

		/// <summary>
		/// The record may be null when the anomaly concerns no single record.
		/// </summary>
		internal RecordAnomalyEventArgs(Record record, string message)
		{
			this.record = record;
			this.message = message;
		}

		/// <summary>
		/// Gets the INTERLIS record associated with this warning/error event.
		/// </summary>
		/// <value>
		/// The INTERLIS record associated with this warning/error event or
		/// <c>null</c> if no record is available.
		/// </value>
		public Record Record
		{
			get { return record; }
		}

		/// <summary>
		/// The message describing the warning/error.
		/// </summary>
		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		/// <summary>
		/// Determines whether the event was handled by an event handlers.
		/// </summary>
		public bool Handled
		{
			get { return handled;}
			set{handled = value;}
		}
	}

	/// <summary>
	/// EventArgs for warning events.
	/// </summary>
	public class RecordWarningEventArgs : RecordAnomalyEventArgs
	{
		internal RecordWarningEventArgs(Record record, string message) : base(record, message)
		{
		}
	}

	/// <summary>
	/// EventArgs for error events.
	/// </summary>
	public class RecordErrorEventArgs : RecordAnomalyEventArgs
	{
		internal RecordErrorEventArgs(Record record, string message) : base(record, message)
		{
		}
	}
}
