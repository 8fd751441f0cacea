using BELDERIX.IM.CH.InterlisExport.Properties;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Informs about a major anomaly that stops the export.
    /// </summary>
    public class ItfExportErrorEventArgs : ItfExportAnomalyEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItfExportErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message to be logged; can be <b>null</b>.</param>
        /// <param name="exception">The exception that indicates the abnormal condition; can be <b>null</b>.</param>
        public ItfExportErrorEventArgs([CanBeNull] string message, System.Exception exception)
            : base(message, LogLevel.Error, exception)
        {
        }
    }
}
