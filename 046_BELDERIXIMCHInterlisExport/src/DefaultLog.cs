using System;
using System.Text;
using BELDERIX.IM.CH.InterlisExport.Properties;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Default implementation of <see cref="Log" />. Use this to generate a log for an <see cref="ItfExport" />.
    /// </summary>
    public class DefaultLog : Log, IDisposable
    {
        private int errorCount;

        private readonly ItfExport export;

        private readonly StringBuilder log = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultLog"/> using a specific <see cref="ItfExport"/>.
        /// </summary>
        /// <param name="export">The export the log belongs to.</param>
        /// <exception cref="ArgumentNullException"><paramref name="export" /> is <see langword="null" />.</exception>
        internal DefaultLog(ItfExport export)
        {
            // The export is needed both to subscribe here and to unsubscribe in Dispose.
            if (export == null)
            {
                throw new ArgumentNullException("export");
            }

            this.export = export;

            // The handler is removed again in Dispose; without disposing, the export keeps this
            // log alive and keeps appending to it.
            export.LogMessageOccurred += export_LogMessageOccurred;
        }

        /// <summary>
        /// Appends a message at the end of this log.
        /// </summary>
        /// <param name="message">The message to append.</param>
        public void Append(string message)
        {
            log.Append(message);
        }

        /// <summary>
        /// Appends a message and a new line at the end of this log.
        /// </summary>
        /// <param name="message">The message to append.</param>
        public void AppendLine(string message)
        {
            log.AppendLine(message);
        }

        /// <inheritdoc />
        public override bool HasErrors
        {
            get { return errorCount > 0; }
        }

        /// <inheritdoc />
        /// <remarks>
        /// If the built-in logging functionality is used, the returned string will be terminated with a new line.
        /// </remarks>
        public override string BuildLogString()
        {
            if (log.Length > 0)
            {
                return log.ToString();
            }

            // An empty buffer means no message was logged at all, so the success text stands in;
            // it carries no trailing new line, unlike logged output.
            return Resources.ExportTerminatedSuccessfully;
        }

        private void export_LogMessageOccurred(object sender, ItfExportLogMessageEventArgs e)
        {
            AppendLine(e.Message);

            var anomalyEventArgs = e as ItfExportAnomalyEventArgs;
            if (anomalyEventArgs != null && !anomalyEventArgs.Handled)
            {
                // Only anomalies left unhandled count as errors, so warnings, which mark
                // themselves handled, are logged but never set HasErrors.
                errorCount++;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources. Can be overridden in inherited classes.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> to release both managed and unmanaged resources;
        /// <see langword="false" /> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here stops a disposed log from receiving messages of later exports run
                // on the same ItfExport instance.
                export.LogMessageOccurred -= export_LogMessageOccurred;
            }
        }
    }
}
