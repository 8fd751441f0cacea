using BELDERIX.IM.CH.InterlisExport.Properties;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Base for any anomaly that occurred when exporting.
    /// </summary>
    public abstract class ItfExportAnomalyEventArgs : ItfExportLogMessageEventArgs
    {
        private readonly System.Exception exception;

        /// <summary>
        /// Starts false, so an anomaly counts as an error unless a subclass or a listener sets it.
        /// </summary>
        private bool handled;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItfExportAnomalyEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message to be logged; can be <b>null</b>.</param>
        /// <param name="level">Relevance of the message.</param>
        /// <param name="exception">The exception that indicates the abnormal condition; can be <b>null</b>.</param>
        protected ItfExportAnomalyEventArgs([CanBeNull] string message, LogLevel level, System.Exception exception)
            : base(message, level)
        {
            this.exception = exception;
        }

        /// <summary>
        /// Gets the exception that indicates the abnormal condition; can be <b>null</b>.
        /// </summary>
        public System.Exception Exception
        {
            get { return exception; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the export should ignore this anomaly.
        /// </summary>
        /// <remarks>By default, the export will cancel as soon as an error occurs.</remarks>
        public bool Handled
        {
            get { return handled; }
            // Listeners may set this to let the export go on; DefaultLog reads it when the message
            // arrives, so a later change does not alter its error count.
            set { handled = value; }
        }
    }
}
