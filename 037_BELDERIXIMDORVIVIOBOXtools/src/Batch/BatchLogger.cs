/*
 * Writes a batch run's log to a file through a CustomerFriendlyLogger, which is created in the
 * constructor and immediately given a header built from a module-name resource and the document
 * name. The public Write* methods satisfy ILogger by forwarding to the internal short forms. The
 * FID overloads put a feature id in front of the text. After the run, GetTaskEndMessageToDisplay
 * turns the logger's error and warning flags into a closing message. Dispose writes the footer and
 * releases the file logger, so it must be the last call, because every other method uses the
 * logger field that disposal sets to null.
 */
using System;

using BELDERIX.API.Core.Logging;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
    internal sealed class BatchLogger : ILogger, IDisposable
    {
        private CustomerFriendlyLogger logger;
        private bool isDisposed;

        public BatchLogger(string logFilePath, string documentName)
        {
            InitLogger(logFilePath, documentName);
        }

        ~BatchLogger()
        {
            Dispose(false);
        }

        private void InitLogger(string logFilePath, string documentName)
        {
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);
           logger.WriteHeader(Properties.Resources.genModulName, documentName);
        }

        internal void WriteTime()
        {
            logger.WriteTime();
            
        }

        /// <summary>
        /// Picks one of three resource texts from the error and warning flags. The empty string
        /// means neither was logged, and SaveReports reads that as success.
        /// </summary>
        internal string GetTaskEndMessageToDisplay()
        {
            if (logger.HasErrors && logger.HasWarnings)
            {
                return Properties.Resources.BatchLoggerFinishedWithErrorsAndWarnings;
            }
            else if (logger.HasErrors)
            {
                return Properties.Resources.BatchLoggerExportFinishedWithErrors;
            }
            else if (logger.HasWarnings)
            {
                return Properties.Resources.BatchLoggerExportFinishedWithWarnings;
            }
            return string.Empty;
        }

        internal void Error(string message)
        {
            logger.WriteError(message);
        }

        public void WriteError(string message)
        {
            Error(message);
        }

        /// <summary>
        /// For fid 42 and message "missing", the logged text is "FID 42 - missing". Warning(long,
        /// string) builds the same shape.
        /// </summary>
        internal void Error(long fid, string message)
        {
            Error(string.Format("FID {0} - {1}", fid.ToString(), message));
        }

        internal void Warning(string message)
        {
            logger.WriteWarning(message);
        }

        public void WriteWarning(string messsage)
        {
            Warning(messsage);
        }

        internal void Warning(long fid, string message)
        {
            Warning("FID " + fid.ToString() + " - " + message);
        }

        internal void Info(string message)
        {
            logger.WriteInformation(message);
        }

        public void WriteInformation(string message)
        {
            Info(message);
        }

        public void WriteLine(string message)
        {
            logger.WriteLine(message);
        }

        public void Dispose()
        {
            // The footer is written before the first disposal only, because the logger is gone
            // after Dispose(true).
            if (!isDisposed)
            {
                logger.WriteFooter();
            }

            // dispose begin
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeated calls do nothing. From the finalizer, isDisposing is false, so
        /// only the flag is set and the logger object is not touched.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
                return;

            isDisposed = true;

            if (isDisposing)
            {
                DisposeLogger();
            }
        }

        private void DisposeLogger()
        {
            if (logger != null)
            {
                logger.Dispose();
                logger = null;
            }
        }
    }
}
