/*
 * Wraps an export status display so it can be driven as a weighted sequence of tasks, passing the
 * same display to the StatusDisplaySequence base class. The export-specific counters and labels
 * are not stored here. Every read and write goes straight to the wrapped display, so progress
 * steps and counters end up on the same object.
 */
using System;
using Autodesk.Map.IM.Data.Util;


namespace BELDERIX.IM.CH.InterlisExport.UI {

	internal class ExportStatusDisplaySequence : StatusDisplaySequence, IExportStatusDisplay {

		public ExportStatusDisplaySequence( IExportStatusDisplay exportStatus ) :
			base( exportStatus ) {
			if( exportStatus == null ) {
				throw new ArgumentNullException( nameof( exportStatus ) );
			}
			this.exportStatus = exportStatus;
		}

		/// <summary>
		/// The task weights are handed unchanged to the base class. A null display is rejected with
		/// an ArgumentNullException, as in the other constructor.
		/// </summary>
		public ExportStatusDisplaySequence( IExportStatusDisplay exportStatus,
											params double[] taskWeights ) :
			base( exportStatus, taskWeights ) {
			if( exportStatus == null ) {
				throw new ArgumentNullException( nameof( exportStatus ) );
			}
			this.exportStatus = exportStatus;
		}

		/// <summary>
		/// This property and those below keep no copy of their value, so a value set through the
		/// sequence is immediately visible through the wrapped display.
		/// </summary>
		public Int64 FeatureCount {
			get {
				return exportStatus.FeatureCount;
			}
			set {
				exportStatus.FeatureCount = value;
			}
		}

		public Int64 LineCount {
			get {
				return exportStatus.LineCount;
			}
			set {
				exportStatus.LineCount = value;
			}
		}

		public TimeSpan ElapsedTime {
			get {
				return exportStatus.ElapsedTime;
			}
			set {
				exportStatus.ElapsedTime = value;
			}
		}

		public string Processing {
			get {
				return exportStatus.Processing;
			}
			set {
				exportStatus.Processing = value;
			}
		}

		public string CurrentTopic {
			get {
				return exportStatus.CurrentTopic;
			}
			set {
				exportStatus.CurrentTopic = value;
			}
		}

		public string CurrentTable {
			get {
				return exportStatus.CurrentTable;
			}
			set {
				exportStatus.CurrentTable = value;
			}
		}

		private readonly IExportStatusDisplay exportStatus;
	}

}
