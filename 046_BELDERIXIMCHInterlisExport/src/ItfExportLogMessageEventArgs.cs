using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Informs about the current step of the export.
    /// </summary>
    public class ItfExportLogMessageEventArgs : ItfExportEventArgs
    {
        private readonly LogLevel level;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItfExportLogMessageEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message to be logged; can be <b>null</b>.</param>
        /// <param name="level">Relevance of the message.</param>
        public ItfExportLogMessageEventArgs([CanBeNull] string message, LogLevel level)
            : base(message)
        {
            // The level only describes relevance; whether a message counts as an error depends on
            // the Handled flag of anomaly events.
            this.level = level;
        }

        /// <summary>
        /// Gets the log level of this event indicating the relevance of the message.
        /// </summary>
        public LogLevel Level
        {
            get { return level; }
        }
    }
}
