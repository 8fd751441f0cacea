using BELDERIX.IM.CH.InterlisExport.Properties;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Informs about a minor anomaly that does not prevent the export from successfully terminating.
    /// </summary>
    public class ItfExportWarningEventArgs : ItfExportAnomalyEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItfExportWarningEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message to be logged; can be <b>null</b>.</param>
        /// <param name="exception">The exception that indicates the abnormal condition; can be <b>null</b>.</param>
        public ItfExportWarningEventArgs([CanBeNull] string message, System.Exception exception)
            : base(message, LogLevel.Warning, exception)
        {
            // Warnings start as handled so they neither stop the export nor count as errors in
            // DefaultLog.
            Handled = true;
        }
    }
}
