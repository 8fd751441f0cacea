using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Logging
{
    /// <summary>
    /// Class TraceLogger
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    /// <seealso cref="ILogger" />
    public sealed class TraceLogger : ILogger, IDisposable
    {
        /// <summary>
        /// Writes the information.
        /// </summary>
        /// <param name="message">The message.</param>
        public void WriteInformation(string message)
        {
            // Each public Write* method passes its message to WriteInternal together with a
            // per-level action.
            this.WriteInternal(message, info =>
            {
            });
        }
        /// <summary>
        /// Writes the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        public void WriteWarning(string message)
        {
            this.WriteInternal(message, warning =>
            {
            });
        }
        /// <summary>
        /// Writes the error.
        /// </summary>
        /// <param name="message">The message.</param>
        public void WriteError(string message)
        {
            this.WriteInternal(message, error =>
            {
            });
        }
        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="message">The message.</param>
        public void WriteLine(string message)
        {
            this.WriteInternal(message, line =>
            {
            });
        }
        /// <summary>
        /// Writes the internal.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="writeAction">The write action.</param>
        private void WriteInternal(string message, Action<string> writeAction)
        {
            // Throws NullReferenceException if writeAction is null. All callers in this class pass
            // a lambda.
            writeAction.Invoke(message);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
