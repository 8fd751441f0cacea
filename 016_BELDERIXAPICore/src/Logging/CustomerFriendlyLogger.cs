/*
 * Decorates another ILogger: every message goes on to the inner logger, and warnings and errors
 * are also counted so that a run can end with a summary. Call WriteHeader at the start and
 * WriteFooter at the end, because the footer's verdict rests on every warning or error written in
 * between. The inner logger is disposed only when the constructor was told to do so.
 */
using System;
using BELDERIX.API.Core.Properties;

namespace BELDERIX.API.Core.Logging
{
    /// <summary>
    /// Wraps another logger, counts the warnings and errors written through it and frames a run
    /// with a header (module, document) and a footer that sums the run up.
    /// </summary>
    public sealed class CustomerFriendlyLogger : ILogger
    {
        private readonly ILogger innerLogger;
        /// <summary>
        /// When false, Dispose leaves the inner logger open for whoever else holds it.
        /// </summary>
        private readonly bool disposeInnerLogger;

        public CustomerFriendlyLogger(ILogger innerLogger, bool disposeInnerLogger)
        {
            this.innerLogger = innerLogger;
            this.disposeInnerLogger = disposeInnerLogger;
        }

        public bool HasErrors { get; private set; }

        public bool HasWarnings { get; private set; }

        public int WarningCount { get; private set; }

        public int ErrorCount { get; private set; }

        public void WriteHeader(string module, string document)
        {
            innerLogger.WriteLine(string.Format(Resources.LogWriterHeaderModuleLine, module));
            innerLogger.WriteLine(string.Format(Resources.LogWriterHeaderDocumentLine, document));
            WriteTime();
        }

        public void WriteTime()
        {
            innerLogger.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
        }

        public void WriteFooter()
        {
            WriteTime();
            // A single warning with no errors already selects the error footer, and the flags
            // never reset, so a second run through the same instance inherits them.
            innerLogger.WriteLine(HasErrors || HasWarnings ? Resources.LogWriterFooterMessageError : Resources.LogWriterFooterMessageSuccess);
        }

        public void WriteInformation(string message) => innerLogger.WriteInformation(message);

        public void WriteWarning(string message)
        {
            HasWarnings = true;
            WarningCount++;
            innerLogger.WriteWarning(message);
        }

        public void WriteError(string message)
        {
            HasErrors = true;
            ErrorCount++;
            innerLogger.WriteError(message);
        }

        public void WriteLine(string message) => innerLogger.WriteLine(message);

        public void Dispose()
        {
            if (disposeInnerLogger)
            {
                innerLogger.Dispose();
            }
        }
    }
}
