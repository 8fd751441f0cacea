/*
 * Holds the export counters and labels for a WPF status display and raises property-changed
 * notifications through the base class's asynchronous helper. Most setters store the value and
 * notify only when it actually changes. LineCount is handled differently: its setter starts a
 * one-second DispatcherTimer, and the notification is raised from the timer ticks, which limits
 * refreshes to one per second while lines are being counted.
 */
using System;
using System.Windows.Threading;
using System.Reflection;

using Autodesk.Map.IM.Forms.WpfControls.StatusDisplay;


namespace BELDERIX.IM.CH.InterlisExport.UI {

	[System.Reflection.Obfuscation( Exclude = true, ApplyToMembers = false )]
    internal class WpfExportStatusDisplay : WpfStatusDisplay, IExportStatusDisplay {

		internal WpfExportStatusDisplay( Dispatcher dispatcher ) :				
				base( dispatcher ) {
			lineCountTimer = GetAndInitLineCountTimer();
		}

		/// <summary>
		/// lastLineCount is captured by the Tick handler and survives between ticks. The
		/// notification is raised on every tick, including the one that stops the timer, so the
		/// last value is always shown. For example, if the count becomes 500 before tick 1, that
		/// tick records 500 and notifies. If it is still 500 at tick 2, that tick stops the timer
		/// and notifies once more.
		/// </summary>
		private DispatcherTimer GetAndInitLineCountTimer() {
			Int64 lastLineCount = 0;
			DispatcherTimer timer = new DispatcherTimer( DispatcherPriority.Render,
						Dispatcher ) {
				Interval = new TimeSpan( 0, 0, 1 ),
			};
			timer.Tick += ( sender, e ) => {
				Int64 newLineCount = LineCount;
				if( lastLineCount != newLineCount ) {
					lastLineCount = newLineCount;
				} else {
					// stop the timer if line count didn't change
					((DispatcherTimer) sender).Stop();
				}
				InvokePropertyChangedAsync( nameof( LineCount ) );
			};
			return timer;
		}

		public Int64 FeatureCount {
			get {
				return featureCount;
			}
			set {
				if( featureCount != value ) {
					featureCount = value;
					// Inside a property setter, the current method's name is "set_FeatureCount",
					// so dropping the first four characters leaves the property name.
					InvokePropertyChangedAsync( MethodBase.GetCurrentMethod().Name.Substring( 4 ) );
				}
			}
		}

		public Int64 LineCount {
			get {
				return lineCount;
			}
			set {
				if( lineCount != value ) {
					lineCount = value;
					// No notification is raised here. The timer raises it, and it restarts only if
					// a tick has stopped it.
					if( !lineCountTimer.IsEnabled ) {
						lineCountTimer.Start();
					}
				}
			}
		}

		public TimeSpan ElapsedTime {
			get {
				return elapsedTime;
			}
			set {
				if( elapsedTime != value ) {
					elapsedTime = value;
					InvokePropertyChangedAsync( MethodBase.GetCurrentMethod().Name.Substring( 4 ) );
				}
			}
		}

		public string Processing {
			get {
				// Processing has no field of its own; it reads and writes the base Status. The
				// comparison is ordinal, so any character difference counts as a change.
				return Status;
			}
			set {
				if( !String.Equals( Status, value, StringComparison.Ordinal ) ) {
					Status = value;
					InvokePropertyChangedAsync( MethodBase.GetCurrentMethod().Name.Substring( 4 ) );
				}
			}
		}

		public string CurrentTopic {
			get {
				return currentTopic;
			}
			set {
				if( currentTopic != value ) {
					currentTopic = value;
					InvokePropertyChangedAsync( MethodBase.GetCurrentMethod().Name.Substring( 4 ) );
				}
			}
		}

		public string CurrentTable {
			get {
				return currentTable;
			}
			set {
				if( currentTable != value ) {
					currentTable = value;
					InvokePropertyChangedAsync( MethodBase.GetCurrentMethod().Name.Substring( 4 ) );
				}
			}
		}

		private readonly DispatcherTimer lineCountTimer;
		private Int64 featureCount;
		private Int64 lineCount;
		private TimeSpan elapsedTime;
		private string currentTopic;
		private string currentTable;
    }

}
