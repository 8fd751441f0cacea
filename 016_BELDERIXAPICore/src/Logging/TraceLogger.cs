/*
 * Implements ILogger by passing each message to System.Diagnostics.Trace, with TraceInformation,
 * TraceWarning, TraceError or WriteLine chosen by the method called. Where the text ends up
 * depends on the listeners configured for Trace. Dispose has nothing to release.
 */
using System.Diagnostics;

namespace BELDERIX.API.Core.Logging
{
    public sealed class TraceLogger : ILogger
    {
        public void WriteInformation(string message)
        {
            WriteInternal(message, info => Trace.TraceInformation(info));
        }

        public void WriteWarning(string message)
        {
            WriteInternal(message, warning => Trace.TraceWarning(warning));
        }

        public void WriteError(string message)
        {
            WriteInternal(message, error => Trace.TraceError(error));
        }

        public void WriteLine(string message)
        {
            WriteInternal(message, line => Trace.WriteLine(line));
        }

        /// <summary>
        /// Each public method supplies its Trace call as a delegate, and this invokes it once with
        /// the message unchanged.
        /// </summary>
        private void WriteInternal(string message, Action<string> writeAction)
        {
            writeAction(message);
        }

        public void Dispose()
        {
        }
    }
}
